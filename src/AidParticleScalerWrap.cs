/*
 * Exposes AidParticleScaler components to Lua. Register builds a table of method callbacks and a
 * table of field accessors, and passes both to LuaScriptMgr.RegisterLib under the name
 * AidParticleScaler, with MonoBehaviour as the base type. Each static callback receives the Lua
 * state and reads its arguments from stack slots. It then calls into the component and returns how
 * many values it pushed back. Field reads and writes go through the get_/set_ pairs, which all
 * share the same null check on slot 1. Lua cannot create instances, so scripts work on existing
 * components, call ScaleParticleSize on them, or compare two of them with ==.
 */
using System;
using LuaInterface;

public class AidParticleScalerWrap
{
	/// <summary>
	/// Cached once and pushed by GetClassType, so Lua gets the wrapped C# type itself.
	/// </summary>
	private static Type classType = typeof(AidParticleScaler);

	public static void Register(IntPtr L)
	{
		// Each entry binds a Lua-visible name to a callback; __eq is the metamethod Lua invokes
		// for == between two wrapped values.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ScaleParticleSize", ScaleParticleSize),
			new LuaMethod("New", _CreateAidParticleScaler),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter, so both members can be read and assigned from
		// Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("particleScale", get_particleScale, set_particleScale),
			new LuaField("alsoScaleGameobject", get_alsoScaleGameobject, set_alsoScaleGameobject),
		};

		LuaScriptMgr.RegisterLib(L, "AidParticleScaler", typeof(AidParticleScaler), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAidParticleScaler(IntPtr L)
	{
		// Calling AidParticleScaler.New from Lua raises a Lua error instead of producing a
		// component.
		LuaDLL.luaL_error(L, "AidParticleScaler class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_particleScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AidParticleScaler obj = (AidParticleScaler)o;

		// A null result picks between two messages: a table in slot 1 gets an unknown-member
		// error, and anything else, such as nil, gets an index-on-nil error.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name particleScale");
			else
				LuaDLL.luaL_error(L, "attempt to index particleScale on a nil value");
		}

		LuaScriptMgr.Push(L, obj.particleScale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_alsoScaleGameobject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AidParticleScaler obj = (AidParticleScaler)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name alsoScaleGameobject");
			else
				LuaDLL.luaL_error(L, "attempt to index alsoScaleGameobject on a nil value");
		}

		LuaScriptMgr.Push(L, obj.alsoScaleGameobject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_particleScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AidParticleScaler obj = (AidParticleScaler)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name particleScale");
			else
				LuaDLL.luaL_error(L, "attempt to index particleScale on a nil value");
		}

		// The new value is read from slot 3, and slot 2 is not read. The double from GetNumber is
		// narrowed to float.
		obj.particleScale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_alsoScaleGameobject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AidParticleScaler obj = (AidParticleScaler)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name alsoScaleGameobject");
			else
				LuaDLL.luaL_error(L, "attempt to index alsoScaleGameobject on a nil value");
		}

		obj.alsoScaleGameobject = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScaleParticleSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 must be the component itself, so Lua calls this as obj:ScaleParticleSize(x), and
		// the double in slot 2 is narrowed to float.
		AidParticleScaler obj = (AidParticleScaler)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AidParticleScaler");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.ScaleParticleSize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both sides are cast with as, so any value that is not a Unity object becomes null before
		// UnityEngine.Object's == operator compares them.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
