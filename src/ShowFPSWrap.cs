/*
 * Exposes the ShowFPS component to Lua. Register adds getAvgFps, a class-type query, an __eq
 * metamethod and a read-write updateInterval field, with MonoBehaviour given as the base type. Lua
 * cannot create instances because New only raises an error, and the member callbacks read the
 * component from stack index 1.
 */
using System;
using LuaInterface;
using UnityEngine;

public class ShowFPSWrap
{
	private static Type classType = typeof(ShowFPS);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("getAvgFps", getAvgFps),
			new LuaMethod("New", _CreateShowFPS),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("updateInterval", get_updateInterval, set_updateInterval),
		};

		LuaScriptMgr.RegisterLib(L, "ShowFPS", typeof(ShowFPS), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateShowFPS(IntPtr L)
	{
		// ShowFPS derives from MonoBehaviour, so Lua cannot construct it with New, and this
		// callback always raises the error.
		LuaDLL.luaL_error(L, "ShowFPS class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_updateInterval(IntPtr L)
	{
		// As with every accessor, a null here makes a plain Lua table get the unknown-member
		// message and any other value the nil-index message.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShowFPS obj = (ShowFPS)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name updateInterval");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index updateInterval on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.updateInterval);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_updateInterval(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShowFPS obj = (ShowFPS)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name updateInterval");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index updateInterval on a nil value");
			}
		}

		// The assigned value at index 3 is narrowed from double to float, so 0.5 stays 0.5 while
		// extra precision is lost.
		obj.updateInterval = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getAvgFps(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf is used because ShowFPS is a UnityEngine.Object.
		ShowFPS obj = (ShowFPS)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ShowFPS");
		string o = obj.getAvgFps();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both sides are read with as, so any value that is not a UnityEngine.Object becomes null.
		// Unity's overloaded == then does the comparison, and that comparison treats a destroyed
		// object as equal to null.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
