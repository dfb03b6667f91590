/*
 * Binds pureMVC.Mediator into Lua as the library "pureMVC.Mediator", registered with
 * pureMVC.Notifier as its base type. Register builds the method table and a read-only NAME field,
 * then hands both to LuaScriptMgr.RegisterLib. Each instance method checks the argument count,
 * takes the mediator from stack slot 1, forwards to the C# method and pushes any result. New picks
 * a constructor by how many arguments Lua passed.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class pureMVC_MediatorWrap
{
	static Type classType = typeof(pureMVC.Mediator);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("getMediatorName", getMediatorName),
			new LuaMethod("getViewComponent", getViewComponent),
			new LuaMethod("handleNotification", handleNotification),
			new LuaMethod("listNotificationInterests", listNotificationInterests),
			new LuaMethod("onRegister", onRegister),
			new LuaMethod("onRemove", onRemove),
			new LuaMethod("setViewComponent", setViewComponent),
			new LuaMethod("New", _CreatepureMVC_Mediator),
			new LuaMethod("GetClassType", GetClassType),
		};

		// NAME has a getter and a null setter, so this table gives Lua read access only.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("NAME", get_NAME, null),
		};

		LuaScriptMgr.RegisterLib(L, "pureMVC.Mediator", typeof(pureMVC.Mediator), regs, fields, typeof(pureMVC.Notifier));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatepureMVC_Mediator(IntPtr L)
	{
		// The stack height is the argument count, and it picks the constructor. For example,
		// Mediator.New("m") leaves 1 value, which takes the Mediator(string) branch, and two
		// values take Mediator(string, object).
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			pureMVC.Mediator obj = new pureMVC.Mediator();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			pureMVC.Mediator obj = new pureMVC.Mediator(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
			pureMVC.Mediator obj = new pureMVC.Mediator(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// Three or more arguments fall through to this error. luaL_error does not return.
		LuaDLL.luaL_error(L, "invalid arguments to method: pureMVC.Mediator.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NAME(IntPtr L)
	{
		// NAME is static, so no receiver is read from the stack.
		LuaScriptMgr.Push(L, pureMVC.Mediator.NAME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getMediatorName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		pureMVC.Mediator obj = (pureMVC.Mediator)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Mediator");
		System.String o = obj.getMediatorName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getViewComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		pureMVC.Mediator obj = (pureMVC.Mediator)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Mediator");
		System.Object o = obj.getViewComponent();
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int handleNotification(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.Mediator obj = (pureMVC.Mediator)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Mediator");
		// Slot 1 is the mediator and slot 2 must resolve to a .NET object of type INotification.
		pureMVC.INotification arg0 = (pureMVC.INotification)LuaScriptMgr.GetNetObject(L, 2, typeof(pureMVC.INotification));
		obj.handleNotification(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int listNotificationInterests(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		pureMVC.Mediator obj = (pureMVC.Mediator)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Mediator");
		System.Collections.Generic.IList<string> o = obj.listNotificationInterests();
		// The list goes back through PushObject as a single object, and no per-element conversion
		// happens here.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onRegister(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		pureMVC.Mediator obj = (pureMVC.Mediator)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Mediator");
		// Only the receiver is on the stack, hence the count of 1. Nothing is pushed, so the
		// return is 0.
		obj.onRegister();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onRemove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		pureMVC.Mediator obj = (pureMVC.Mediator)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Mediator");
		obj.onRemove();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setViewComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.Mediator obj = (pureMVC.Mediator)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Mediator");
		// The view component may be any value, so it is read with GetVarObject rather than a typed
		// getter.
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		obj.setViewComponent(arg0);
		return 0;
	}
}
