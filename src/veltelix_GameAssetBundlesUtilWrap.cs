/*
 * Exposes veltelix.GameAssetBundlesUtil to Lua scripts through LuaInterface. Register binds the
 * Lua names to the static callbacks below and publishes them under
 * "veltelix.GameAssetBundlesUtil". Each callback reads its arguments from the Lua stack, calls the
 * matching C# member, pushes any result and returns how many values it pushed.
 */
using System;
using LuaInterface;

public class veltelix_GameAssetBundlesUtilWrap
{
	public veltelix_GameAssetBundlesUtilWrap()
	{
	}
	private static Type classType = typeof(veltelix.GameAssetBundlesUtil);

	public static void Register(IntPtr L)
	{
		// Each Lua name maps to one callback below; "New" goes to the constructor wrapper.
		LuaMethod[] regs = new LuaMethod[4]
		{
			new LuaMethod("AddSearchBundle", AddSearchBundle),
			new LuaMethod("GetAssetBundle", GetAssetBundle),
			new LuaMethod("New", _Createveltelix_GameAssetBundlesUtil),
			new LuaMethod("GetClassType", GetClassType)
		};
		// A null setter leaves Instance read-only from Lua.
		LuaField[] fields = new LuaField[1]
		{
			new LuaField("Instance", get_Instance, null)
		};
		LuaScriptMgr.RegisterLib(L, "veltelix.GameAssetBundlesUtil", typeof(veltelix.GameAssetBundlesUtil), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Createveltelix_GameAssetBundlesUtil(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Only a call with no arguments builds an object; any other count raises a Lua error.
		if (count == 0)
		{
			veltelix.GameAssetBundlesUtil o = new veltelix.GameAssetBundlesUtil();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.GameAssetBundlesUtil.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, veltelix.GameAssetBundlesUtil.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddSearchBundle(IntPtr L)
	{
		// Expects a colon call: slot 1 is the target object, slot 2 the name, slot 3 the bundle.
		// Nothing is returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 3);
		veltelix.GameAssetBundlesUtil gameAssetBundlesUtil = (veltelix.GameAssetBundlesUtil)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.GameAssetBundlesUtil");
		string name = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.AssetBundle searchBundle = (UnityEngine.AssetBundle)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.AssetBundle));
		gameAssetBundlesUtil.AddSearchBundle(name, searchBundle);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAssetBundle(IntPtr L)
	{
		// Slot 1 is the target object and slot 2 the package name; the found bundle becomes the
		// single return value.
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.GameAssetBundlesUtil gameAssetBundlesUtil = (veltelix.GameAssetBundlesUtil)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.GameAssetBundlesUtil");
		string packageName = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.AssetBundle assetBundle = gameAssetBundlesUtil.GetAssetBundle(packageName);
		// The call picks the UnityEngine.Object overload of Push rather than the
		// generic object one.
		LuaScriptMgr.Push(L, assetBundle);
		return 1;
	}
}
