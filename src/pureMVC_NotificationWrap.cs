/*
 * Makes pureMVC.Notification creatable and usable from Lua under the name "pureMVC.Notification",
 * with object as its registered base type. New chooses among four constructors by argument count.
 * Each instance callback takes the notification from stack slot 1, converts the remaining slots
 * and forwards them to the matching C# method. Besides the lower-case accessors, it exposes both
 * ToString and toString, Clear, init, and a __tostring metamethod so that Lua's tostring shows the
 * C# string form.
 */
using System;
using LuaInterface;

public class pureMVC_NotificationWrap
{
	static Type classType = typeof(pureMVC.Notification);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("init", init),
			new LuaMethod("getBody", getBody),
			new LuaMethod("getName", getName),
			new LuaMethod("getType", getType),
			new LuaMethod("setBody", setBody),
			new LuaMethod("setType", setType),
			new LuaMethod("ToString", ToString),
			new LuaMethod("toString", toString),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreatepureMVC_Notification),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "pureMVC.Notification", typeof(pureMVC.Notification), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatepureMVC_Notification(IntPtr L)
	{
		// The argument count selects the overload: 0 gives (), 1 gives (string), 2 gives (string,
		// object) and 3 gives (string, object, string). For example, Notification.New("A", b)
		// leaves 2 values and builds new Notification("A", b).
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			pureMVC.Notification obj = new pureMVC.Notification();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			pureMVC.Notification obj = new pureMVC.Notification(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
			pureMVC.Notification obj = new pureMVC.Notification(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 3)
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
			System.String arg2 = LuaScriptMgr.GetString(L, 3);
			pureMVC.Notification obj = new pureMVC.Notification(arg0,arg1,arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// Four or more arguments end here. luaL_error does not return, so the 0 is never reached.
		LuaDLL.luaL_error(L, "invalid arguments to method: pureMVC.Notification.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// When slot 1 yields no object, a fixed label is pushed instead, so __tostring still
		// returns exactly one string.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: pureMVC.Notification");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int init(IntPtr L)
	{
		// Four values are expected: the receiver plus three arguments, in the same string, object,
		// string order as the three-argument constructor.
		LuaScriptMgr.CheckArgsCount(L, 4);
		pureMVC.Notification obj = (pureMVC.Notification)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Notification");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		// The INotification that init returns is pushed as the single result.
		pureMVC.INotification o = obj.init(arg0,arg1,arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getBody(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		pureMVC.Notification obj = (pureMVC.Notification)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Notification");
		System.Object o = obj.getBody();
		// The body can be any type, so it goes back through PushVarObject.
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		pureMVC.Notification obj = (pureMVC.Notification)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Notification");
		System.String o = obj.getName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		pureMVC.Notification obj = (pureMVC.Notification)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Notification");
		System.String o = obj.getType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setBody(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.Notification obj = (pureMVC.Notification)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Notification");
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		obj.setBody(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		pureMVC.Notification obj = (pureMVC.Notification)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Notification");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.setType(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// ToString and toString are separate entries that call different C# methods, so their
		// outputs need not match.
		LuaScriptMgr.CheckArgsCount(L, 1);
		pureMVC.Notification obj = (pureMVC.Notification)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Notification");
		System.String o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int toString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		pureMVC.Notification obj = (pureMVC.Notification)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Notification");
		System.String o = obj.toString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		pureMVC.Notification obj = (pureMVC.Notification)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Notification");
		// Clear takes only the receiver and pushes nothing.
		obj.Clear();
		return 0;
	}
}
