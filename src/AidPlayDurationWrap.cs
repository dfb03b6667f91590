/*
 * Exposes AidPlayDuration to Lua under that name, with MonoBehaviour as the base type and no
 * fields. It offers one static query, GetParticleTime, alongside GetClassType and __eq.
 * Construction from Lua raises an error, as it does for the other component wrappers.
 */
using System;
using LuaInterface;

public class AidPlayDurationWrap
{
	private static Type classType = typeof(AidPlayDuration);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetParticleTime", GetParticleTime),
			new LuaMethod("New", _CreateAidPlayDuration),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "AidPlayDuration", typeof(AidPlayDuration), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAidPlayDuration(IntPtr L)
	{
		LuaDLL.luaL_error(L, "AidPlayDuration class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetParticleTime(IntPtr L)
	{
		// This is a static call, so slot 1 holds the GameObject argument rather than an instance.
		// The float result is pushed as the single return value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float o = AidPlayDuration.GetParticleTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// A value that is not a Unity object becomes null through as, so two such values compare
		// equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
