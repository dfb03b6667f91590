/*
 * Exposes the static members of GameFramework.LuaHelper to Lua as a plain function library.
 * Register passes RegisterLib only a name and a method table, with no field table and no type.
 * None of the callbacks takes a self value, so scripts call them with dot syntax and the arguments
 * start at stack slot 1. Each callback checks its argument count, converts the stack values, calls
 * the static LuaHelper member of the same name, and pushes at most one result.
 */
using System;
using LuaInterface;
using veltelix;

public class GameFramework_LuaHelperWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetType", GetType),
			new LuaMethod("GetPanelManager", GetPanelManager),
			new LuaMethod("GetNetManager", GetNetManager),
			new LuaMethod("GetSDKManager", GetSDKManager),
			new LuaMethod("GetSoundManager", GetSoundManager),
			new LuaMethod("GetVersionManager", GetVersionManager),
			new LuaMethod("GetAssetManager", GetAssetManager),
			new LuaMethod("GetLoadManager", GetLoadManager),
			new LuaMethod("GetLuaCallManager", GetLuaCallManager),
			new LuaMethod("Action", Action),
			new LuaMethod("VoidDelegate", VoidDelegate),
			new LuaMethod("OnCallLuaFunc", OnCallLuaFunc),
			new LuaMethod("OnJsonCallFunc", OnJsonCallFunc),
			new LuaMethod("New", _CreateGameFramework_LuaHelper),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaScriptMgr.RegisterLib(L, "GameFramework.LuaHelper", regs);
	}

	/// <summary>
	/// New always raises a Lua error; through this wrapper LuaHelper is reached only via its static
	/// functions.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameFramework_LuaHelper(IntPtr L)
	{
		LuaDLL.luaL_error(L, "GameFramework.LuaHelper class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Cached Type that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(GameFramework.LuaHelper);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Calls LuaHelper's own static GetType with the string at slot 1, not object.GetType, and
	/// pushes the resulting Type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Type o = GameFramework.LuaHelper.GetType(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// This callback and the other Get...Manager callbacks below require zero arguments, and each
	/// pushes the manager instance that LuaHelper returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPanelManager(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		GameFramework.Manager.PanelManager o = GameFramework.LuaHelper.GetPanelManager();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNetManager(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		NetManager o = GameFramework.LuaHelper.GetNetManager();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSDKManager(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		SDKManager o = GameFramework.LuaHelper.GetSDKManager();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSoundManager(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		SoundManager o = GameFramework.LuaHelper.GetSoundManager();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVersionManager(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		VersionManager o = GameFramework.LuaHelper.GetVersionManager();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAssetManager(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		AssetManager o = GameFramework.LuaHelper.GetAssetManager();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLoadManager(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LoadManager o = GameFramework.LuaHelper.GetLoadManager();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLuaCallManager(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		GameFramework.Manager.LuaCallManager o = GameFramework.LuaHelper.GetLuaCallManager();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Builds a System.Action around the Lua function at slot 1 through LuaHelper.Action and pushes
	/// the delegate, so scripts can pass it to C# members that take that delegate type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Action(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Action o = GameFramework.LuaHelper.Action(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Works the same way as Action, but produces a UIEventListener.VoidDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int VoidDelegate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		UIEventListener.VoidDelegate o = GameFramework.LuaHelper.VoidDelegate(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Reads slot 1 as a LuaStringBuffer rather than a C# string, then passes it with the function
	/// at slot 2; nothing is pushed, so the callback returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCallLuaFunc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		GameFramework.LuaHelper.OnCallLuaFunc(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Has the same shape as OnCallLuaFunc, except that slot 1 is read as an ordinary string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnJsonCallFunc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		GameFramework.LuaHelper.OnJsonCallFunc(arg0, arg1);
		return 0;
	}
}
