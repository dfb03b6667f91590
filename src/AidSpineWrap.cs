/*
 * Exposes the plain C# class AidSpine to Lua, with object as the base type, so unlike the
 * component wrappers it can be built from Lua with New. Its single instance call,
 * AddCallbackComplete, forwards a SkeletonAnimation and an arbitrary Lua value to the object. No
 * __eq entry is registered.
 */
using System;
using LuaInterface;

public class AidSpineWrap
{
	private static Type classType = typeof(AidSpine);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddCallbackComplete", AddCallbackComplete),
			new LuaMethod("New", _CreateAidSpine),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "AidSpine", typeof(AidSpine), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAidSpine(IntPtr L)
	{
		// lua_gettop gives the argument count. Only a call with no arguments constructs an object;
		// any argument raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			AidSpine obj = new AidSpine();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: AidSpine.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddCallbackComplete(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Reads three slots: the AidSpine instance, a SkeletonAnimation, and any Lua value taken
		// with GetVarObject. Call it as spine:AddCallbackComplete(anim, value).
		AidSpine obj = (AidSpine)LuaScriptMgr.GetNetObjectSelf(L, 1, "AidSpine");
		Spine.Unity.SkeletonAnimation arg0 = (Spine.Unity.SkeletonAnimation)LuaScriptMgr.GetUnityObject(L, 2, typeof(Spine.Unity.SkeletonAnimation));
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.AddCallbackComplete(arg0, arg1);
		return 0;
	}
}
