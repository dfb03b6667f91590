using System;
using LuaInterface;

/// <summary>
/// Lua binding for veltelix.Timer. Its members are all static apart from the constructor, so no
/// call takes a self argument.
/// </summary>
public class veltelix_TimerWrap
{
	private static System.Type classType = typeof(veltelix.Timer);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("invoke", invoke),
			new LuaMethod("cancelInvoke", cancelInvoke),
			new LuaMethod("addFactor", addFactor),
			new LuaMethod("step", step),
			new LuaMethod("clear", clear),
			new LuaMethod("New", _Createveltelix_Timer),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "veltelix.Timer", typeof(veltelix.Timer), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createveltelix_Timer(IntPtr L)
	{
		// New accepts only an empty argument list. Any argument raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			veltelix.Timer obj = new veltelix.Timer();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.Timer.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/************** Begin Static Method **************/

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int invoke(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Action arg0 = null;
		// Slot 1 may be a Lua function or an Action object. A Lua function gets DelegateFactory's
		// delegate, the same one each time, so cancelInvoke finds it.
		LuaTypes funcType = LuaDLL.lua_type(L, 1);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Action)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
			arg0 = (System.Action)DelegateFactory.Action(func);
		}

		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		// The last argument is truncated to int, and the delay is narrowed to float.
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		veltelix.Timer.invoke(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int cancelInvoke(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Action arg0 = null;
		// A Lua function here gets the same delegate from DelegateFactory as it did in invoke.
		LuaTypes funcType = LuaDLL.lua_type(L, 1);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Action)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
			arg0 = (System.Action)DelegateFactory.Action(func);
		}

		veltelix.Timer.cancelInvoke(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int addFactor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		int o = veltelix.Timer.addFactor(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int step(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		veltelix.Timer.step();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		veltelix.Timer.clear();
		return 0;
	}
}
