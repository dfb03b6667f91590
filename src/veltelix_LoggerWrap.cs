/*
 * Exposes veltelix.Logger's static logging and timing methods and its static level field to Lua.
 * Register lists the functions and one getter/setter pair, then registers them with MonoBehaviour
 * as the base type. Each function checks the argument count, converts values starting from stack
 * slot 1, calls the static member and pushes any return value. The level accessors read and write
 * the static field directly, so a value set from Lua is the same one C# code sees.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua bindings for veltelix.Logger. Every method here is static, so no self argument is read.
/// </summary>
public class veltelix_LoggerWrap
{
	/// <summary>
	/// Cached once and returned as-is by GetClassType.
	/// </summary>
	static Type classType = typeof(veltelix.Logger);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Fatal", Fatal),
			new LuaMethod("Error", Error),
			new LuaMethod("Info", Info),
			new LuaMethod("Debug", Debug),
			new LuaMethod("test", test),
			new LuaMethod("log", log),
			new LuaMethod("initLog", initLog),
			new LuaMethod("setTimeGap", setTimeGap),
			new LuaMethod("getTimes", getTimes),
			new LuaMethod("timesShow", timesShow),
			new LuaMethod("New", _Createveltelix_Logger),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// The only bound field; its accessors act on the static Logger.level, not on an instance.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("level", get_level, set_level),
		};

		LuaScriptMgr.RegisterLib(L, "veltelix.Logger", typeof(veltelix.Logger), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createveltelix_Logger(IntPtr L)
	{
		// Always raises a Lua error, so New cannot create a Logger from Lua.
		LuaDLL.luaL_error(L, "veltelix.Logger class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_level(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.Logger.level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_level(IntPtr L)
	{
		// Slot 3 holds the assigned value, after the table and key that a Lua assignment passes;
		// the value must convert to a LogLevel.
		veltelix.Logger.level = (veltelix.Logger.LogLevel)LuaScriptMgr.GetNetObject(L, 3, typeof(veltelix.Logger.LogLevel));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Fatal(IntPtr L)
	{
		// Slot 1 is the message, not a receiver, so Lua must use dot syntax
		// (veltelix.Logger.Info(x)); colon syntax would add the table and make the count 2.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject accepts any Lua value as an object, so numbers, strings and tables all pass
		// through to the logger.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		veltelix.Logger.Fatal(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Error(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		veltelix.Logger.Error(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Info(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		veltelix.Logger.Info(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Debug(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		veltelix.Logger.Debug(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int test(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		veltelix.Logger.test(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int log(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		veltelix.Logger.log(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int initLog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		veltelix.Logger.initLog();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setTimeGap(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The long returned by setTimeGap is pushed back as a Lua number.
		long o = veltelix.Logger.setTimeGap(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getTimes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = veltelix.Logger.getTimes();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int timesShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		veltelix.Logger.timesShow();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Non-Unity values become null here, so two of them compare equal; a destroyed Unity
		// object also equals null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
