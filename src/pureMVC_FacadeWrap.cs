/*
 * Exposes the pureMVC Facade to Lua scripts through LuaInterface. Register gives LuaScriptMgr a
 * table of static callbacks under the name "pureMVC.Facade". Each callback reads its arguments
 * from the Lua stack, forwards them to the Facade, pushes any result back and returns how many
 * values it pushed. Instance methods expect the Facade itself at stack index 1, as a colon call
 * supplies it, so their argument counts include it. Scripts get that instance from getInstance,
 * which takes no arguments. Only methods are exposed; the field list is empty.
 */
using System;
using LuaInterface;

public class pureMVC_FacadeWrap
{
	public pureMVC_FacadeWrap()
	{
	}
	/// <summary>
	/// Cached Type that GetClassType pushes to Lua.
	/// </summary>
	private static Type classType = typeof(pureMVC.Facade);

	/// <summary>
	/// Has to run against a Lua state before scripts there can reach pureMVC.Facade; the last
	/// argument registers object as the base type.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs a Lua-visible name with its callback; "New" maps to a callback that
		// only raises an error.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("getInstance", getInstance),
			new LuaMethod("hasCommand", hasCommand),
			new LuaMethod("hasMediator", hasMediator),
			new LuaMethod("hasProxy", hasProxy),
			new LuaMethod("notifyObservers", notifyObservers),
			new LuaMethod("registerCommand", registerCommand),
			new LuaMethod("registerMediator", registerMediator),
			new LuaMethod("registerProxy", registerProxy),
			new LuaMethod("removeCommand", removeCommand),
			new LuaMethod("removeMediator", removeMediator),
			new LuaMethod("removeProxy", removeProxy),
			new LuaMethod("retrieveMediator", retrieveMediator),
			new LuaMethod("retrieveProxy", retrieveProxy),
			new LuaMethod("sendNotification", sendNotification),
			new LuaMethod("New", _CreatepureMVC_Facade),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "pureMVC.Facade", typeof(pureMVC.Facade), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatepureMVC_Facade(IntPtr L)
	{
		// Raises a Lua error with this message, so scripts have to use getInstance instead of
		// constructing a Facade.
		LuaDLL.luaL_error(L, "pureMVC.Facade class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		// Returning 1 tells Lua that one value was pushed; every callback here returns its
		// pushed-value count this way.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getInstance(IntPtr L)
	{
		// Expects exactly zero arguments, so it is called with a dot: a colon call would pass the
		// class table as an argument and fail this check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		pureMVC.IFacade o = pureMVC.Facade.getInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int hasCommand(IntPtr L)
	{
		// A count of 2 covers self at index 1 plus the name string at index 2; a dot call without
		// self fails here.
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.Facade obj = (pureMVC.Facade)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Facade");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.hasCommand(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int hasMediator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.Facade obj = (pureMVC.Facade)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Facade");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.hasMediator(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int hasProxy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.Facade obj = (pureMVC.Facade)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Facade");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.hasProxy(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int notifyObservers(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.Facade obj = (pureMVC.Facade)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Facade");
		// The notification has to be a .NET object, fetched from the stack as INotification.
		pureMVC.INotification arg0 = (pureMVC.INotification)LuaScriptMgr.GetNetObject(L, 2, typeof(pureMVC.INotification));
		obj.notifyObservers(arg0);
		// Returns 0: nothing is pushed, so the Lua call yields no values.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int registerCommand(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		pureMVC.Facade obj = (pureMVC.Facade)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Facade");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Index 3 is read as a type object rather than an instance, and that Type is what the
		// Facade receives.
		Type arg1 = LuaScriptMgr.GetTypeObject(L, 3);
		obj.registerCommand(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int registerMediator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.Facade obj = (pureMVC.Facade)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Facade");
		pureMVC.IMediator arg0 = (pureMVC.IMediator)LuaScriptMgr.GetNetObject(L, 2, typeof(pureMVC.IMediator));
		obj.registerMediator(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int registerProxy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.Facade obj = (pureMVC.Facade)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Facade");
		pureMVC.IProxy arg0 = (pureMVC.IProxy)LuaScriptMgr.GetNetObject(L, 2, typeof(pureMVC.IProxy));
		obj.registerProxy(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int removeCommand(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.Facade obj = (pureMVC.Facade)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Facade");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.removeCommand(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int removeMediator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.Facade obj = (pureMVC.Facade)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Facade");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The removed mediator is pushed back to Lua as the single return value.
		pureMVC.IMediator o = obj.removeMediator(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int removeProxy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.Facade obj = (pureMVC.Facade)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Facade");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		pureMVC.IProxy o = obj.removeProxy(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int retrieveMediator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.Facade obj = (pureMVC.Facade)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Facade");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		pureMVC.IMediator o = obj.retrieveMediator(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int retrieveProxy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.Facade obj = (pureMVC.Facade)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Facade");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The retrieved proxy is pushed back to Lua as the single return value.
		pureMVC.IProxy o = obj.retrieveProxy(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int sendNotification(IntPtr L)
	{
		// The overload is chosen by stack size, self included: facade:sendNotification("X") gives
		// 2, adding a body gives 3, and adding a type string gives 4.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			pureMVC.Facade obj = (pureMVC.Facade)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Facade");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.sendNotification(arg0);
			return 0;
		}
		else if (count == 3)
		{
			pureMVC.Facade obj = (pureMVC.Facade)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Facade");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// The body is read with GetVarObject as a plain object rather than as a specific type.
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.sendNotification(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			pureMVC.Facade obj = (pureMVC.Facade)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Facade");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			// The fourth argument is read as a string and passed as the third sendNotification
			// parameter.
			string arg2 = LuaScriptMgr.GetLuaString(L, 4);
			obj.sendNotification(arg0, arg1, arg2);
			return 0;
		}
		// Reached for any other count, for example 1 when the call has no arguments or 5 when it
		// has too many.
		LuaDLL.luaL_error(L, "invalid arguments to method: pureMVC.Facade.sendNotification");
		return 0;
	}
}
