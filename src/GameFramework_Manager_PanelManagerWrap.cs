/*
 * Exposes PanelManager to Lua with the same registration and callback pattern as the wrapper
 * above. Register lists the Lua-callable names, and each callback validates the argument count,
 * takes self from slot 1, reads the other arguments from slots 2 onward and forwards them to the
 * instance. Only the cached Type is stored.
 */
using System;
using LuaInterface;

public class GameFramework_Manager_PanelManagerWrap
{
	static Type classType = typeof(GameFramework.Manager.PanelManager);
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("BindPanelScript", BindPanelScript),
			new LuaMethod("GetPanel", GetPanel),
			new LuaMethod("New", _CreateGameFramework_Manager_PanelManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "GameFramework.Manager.PanelManager", typeof(GameFramework.Manager.PanelManager), regs, fields, typeof(View));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameFramework_Manager_PanelManager(IntPtr L)
	{
		// Lua code cannot create a PanelManager, so calling New raises a Lua error.
		LuaDLL.luaL_error(L, "GameFramework.Manager.PanelManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BindPanelScript(IntPtr L)
	{
		// The seven slots are self, a table, a GameObject and four Lua functions in slots 4 to 7,
		// which are forwarded in that order.
		LuaScriptMgr.CheckArgsCount(L, 7);
		GameFramework.Manager.PanelManager obj = (GameFramework.Manager.PanelManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameFramework.Manager.PanelManager");
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		// Slot 3 is fetched as a Unity object of type GameObject.
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 4);
		LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 5);
		LuaFunction arg4 = LuaScriptMgr.GetLuaFunction(L, 6);
		LuaFunction arg5 = LuaScriptMgr.GetLuaFunction(L, 7);
		obj.BindPanelScript(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPanel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameFramework.Manager.PanelManager obj = (GameFramework.Manager.PanelManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameFramework.Manager.PanelManager");
		// Slots 2 and 3 hold a string and a function; the callback returns 0, so no value is
		// pushed back to Lua.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
		obj.GetPanel(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Through "as", any value that is not a UnityEngine.Object becomes null, so two such
		// values compare equal.
		UnityEngine.Object obj = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
