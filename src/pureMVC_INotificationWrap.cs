/*
 * Exposes the pureMVC.INotification interface to Lua by registering a table of C# callbacks under
 * the name "pureMVC.INotification". Register must run against a Lua state before scripts use that
 * table. Each callback then reads its receiver from stack slot 1 and any argument from slot 2,
 * calls the matching interface method, and pushes the result. Lua cannot construct an interface,
 * so New only raises an error.
 */
using System;
using LuaInterface;

public class pureMVC_INotificationWrap
{
	/// <summary>
	/// Cached Type handed back to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(pureMVC.INotification);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("getBody", getBody),
			new LuaMethod("getName", getName),
			new LuaMethod("getType", getType),
			new LuaMethod("setBody", setBody),
			new LuaMethod("setType", setType),
			new LuaMethod("toString", toString),
			new LuaMethod("New", _CreatepureMVC_INotification),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// The field list is empty and the last argument is null, where the other wrappers pass a
		// base type, so this table carries only the methods above.
		LuaScriptMgr.RegisterLib(L, "pureMVC.INotification", typeof(pureMVC.INotification), regs, fields, null);
	}

	/// <summary>
	/// The attribute lets these static methods be handed to native Lua as callbacks under
	/// ahead-of-time compilation. Each one returns how many values it pushed onto the Lua stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatepureMVC_INotification(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so the return below is never reached.
		LuaDLL.luaL_error(L, "pureMVC.INotification class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getBody(IntPtr L)
	{
		// The count includes the receiver, so a Lua call n:getBody() passes exactly one value, the
		// notification itself.
		LuaScriptMgr.CheckArgsCount(L, 1);
		pureMVC.INotification obj = (pureMVC.INotification)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.INotification");
		System.Object o = obj.getBody();
		// PushVarObject is used because the body can be any object, unlike the string results
		// pushed by the getters below.
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		pureMVC.INotification obj = (pureMVC.INotification)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.INotification");
		System.String o = obj.getName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		pureMVC.INotification obj = (pureMVC.INotification)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.INotification");
		System.String o = obj.getType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setBody(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.INotification obj = (pureMVC.INotification)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.INotification");
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		obj.setBody(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.INotification obj = (pureMVC.INotification)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.INotification");
		// Slot 2 must hold a Lua string; slot 1 is still the receiver, hence the count of 2.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.setType(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int toString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		pureMVC.INotification obj = (pureMVC.INotification)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.INotification");
		System.String o = obj.toString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
