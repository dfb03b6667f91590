/*
 * Exposes the static settings of veltelix.GameDefine to Lua scripts as a table named
 * veltelix.GameDefine, along with a zero-argument constructor and a type query. Register builds
 * two tables and hands them to LuaScriptMgr.RegisterLib: one of callable methods and one of named
 * fields, each field wired to a static getter and setter. Each getter pushes the current static
 * value onto the Lua stack and reports one result. Each setter reads the incoming value from stack
 * index 3, converts it to the field's C# type, and reports no results. All the state lives in the
 * static members of veltelix.GameDefine, so a write from any Lua caller is seen by every later
 * read from Lua or C#.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds the static settings of veltelix.GameDefine to Lua. Each field has one getter and, except
/// timeSinceStartup, one setter.
/// </summary>
public class veltelix_GameDefineWrap
{
	public veltelix_GameDefineWrap()
	{
	}

	/// <summary>
	/// Built once when the class is first used, and pushed by GetClassType so Lua can get the Type
	/// without building a new one on each call.
	/// </summary>
	static Type classType = typeof(veltelix.GameDefine);

	/// <summary>
	/// Must run on a live Lua state before any script reads or writes veltelix.GameDefine, because
	/// until then the name has no methods or fields in Lua.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Callable entries: New builds an instance and GetClassType returns the cached Type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _Createveltelix_GameDefine),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each LuaField pairs a Lua-visible name with its getter and setter. The null setter on
		// timeSinceStartup leaves that field with no setter to call from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ShowLog", get_ShowLog, set_ShowLog),
			new LuaField("ShowNetLog", get_ShowNetLog, set_ShowNetLog),
			new LuaField("ResourcesUrl", get_ResourcesUrl, set_ResourcesUrl),
			new LuaField("G_", get_G_, set_G_),
			new LuaField("TEAM_MUSIC", get_TEAM_MUSIC, set_TEAM_MUSIC),
			new LuaField("UndoneDownFileKey", get_UndoneDownFileKey, set_UndoneDownFileKey),
			new LuaField("NetErrorSkip", get_NetErrorSkip, set_NetErrorSkip),
			new LuaField("Connect_Empty", get_Connect_Empty, set_Connect_Empty),
			new LuaField("Use_Version", get_Use_Version, set_Use_Version),
			new LuaField("IsRelease", get_IsRelease, set_IsRelease),
			new LuaField("UpdateVersion", get_UpdateVersion, set_UpdateVersion),
			new LuaField("GameLoadState", get_GameLoadState, set_GameLoadState),
			new LuaField("initData", get_initData, set_initData),
			new LuaField("ServerIp", get_ServerIp, set_ServerIp),
			new LuaField("ServerPort", get_ServerPort, set_ServerPort),
			new LuaField("GameInited", get_GameInited, set_GameInited),
			new LuaField("IsLossLogined", get_IsLossLogined, set_IsLossLogined),
			new LuaField("EnterGame", get_EnterGame, set_EnterGame),
			new LuaField("netMaxFactor", get_netMaxFactor, set_netMaxFactor),
			new LuaField("netMinFactor", get_netMinFactor, set_netMinFactor),
			new LuaField("CG_Enable", get_CG_Enable, set_CG_Enable),
			new LuaField("ClickEffect", get_ClickEffect, set_ClickEffect),
			new LuaField("serverTime", get_serverTime, set_serverTime),
			new LuaField("timeSinceStartup", get_timeSinceStartup, null),
		};

		// Publishes the methods and fields under the Lua name veltelix.GameDefine, with object as
		// the base type.
		LuaScriptMgr.RegisterLib(L, "veltelix.GameDefine", typeof(veltelix.GameDefine), regs, fields, typeof(object));
	}

	/// <summary>
	/// Lua's New entry point, which takes no arguments at all.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createveltelix_GameDefine(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, here the arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// GameDefine.New() arrives with count 0 and builds an object. GameDefine.New(1) arrives
		// with count 1 and raises an error.
		if (count == 0)
		{
			veltelix.GameDefine obj = new veltelix.GameDefine();
			// Pushes the new instance to Lua. Returning 1 tells Lua that this call produced one
			// result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// In the Lua C API, luaL_error raises a Lua error and does not return normally. The
			// return 0 after it only satisfies the method signature.
			LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.GameDefine.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type cached in classType rather than calling typeof again.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowLog(IntPtr L)
	{
		// Every getter follows this pattern. It pushes the static value as it stands at the moment
		// of the read and returns 1 for the single result.
		LuaScriptMgr.Push(L, veltelix.GameDefine.ShowLog);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowNetLog(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.ShowNetLog);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResourcesUrl(IntPtr L)
	{
		// String fields go through the same Push as the other fields. Only the overload chosen
		// differs by the field's type.
		LuaScriptMgr.Push(L, veltelix.GameDefine.ResourcesUrl);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_G_(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.G_);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TEAM_MUSIC(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.TEAM_MUSIC);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UndoneDownFileKey(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.UndoneDownFileKey);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NetErrorSkip(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.NetErrorSkip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Connect_Empty(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.Connect_Empty);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Use_Version(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.Use_Version);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRelease(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.IsRelease);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateVersion(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.UpdateVersion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GameLoadState(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.GameLoadState);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_initData(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.initData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ServerIp(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.ServerIp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ServerPort(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.ServerPort);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GameInited(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.GameInited);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLossLogined(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.IsLossLogined);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnterGame(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.EnterGame);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_netMaxFactor(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.netMaxFactor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_netMinFactor(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.netMinFactor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CG_Enable(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.CG_Enable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ClickEffect(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.ClickEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serverTime(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.GameDefine.serverTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_timeSinceStartup(IntPtr L)
	{
		// Only a getter exists for this field, so Lua can read it but cannot assign it through
		// this binding.
		LuaScriptMgr.Push(L, veltelix.GameDefine.timeSinceStartup);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowLog(IntPtr L)
	{
		// Every setter takes the assigned value from stack index 3 and returns 0 because
		// assignment gives Lua no result. GetBoolean converts the Lua value to a C# bool.
		veltelix.GameDefine.ShowLog = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowNetLog(IntPtr L)
	{
		veltelix.GameDefine.ShowNetLog = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ResourcesUrl(IntPtr L)
	{
		// GetString reads the value at index 3 as a C# string for the string-typed fields.
		veltelix.GameDefine.ResourcesUrl = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_G_(IntPtr L)
	{
		veltelix.GameDefine.G_ = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TEAM_MUSIC(IntPtr L)
	{
		veltelix.GameDefine.TEAM_MUSIC = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UndoneDownFileKey(IntPtr L)
	{
		veltelix.GameDefine.UndoneDownFileKey = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NetErrorSkip(IntPtr L)
	{
		// Lua numbers come in as double, and the uint cast drops any fraction. For example, 3.7 is
		// stored as 3.
		veltelix.GameDefine.NetErrorSkip = (uint)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Connect_Empty(IntPtr L)
	{
		// Converted the same way as NetErrorSkip, so 5.9 is stored as 5.
		veltelix.GameDefine.Connect_Empty = (uint)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Use_Version(IntPtr L)
	{
		veltelix.GameDefine.Use_Version = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRelease(IntPtr L)
	{
		veltelix.GameDefine.IsRelease = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UpdateVersion(IntPtr L)
	{
		veltelix.GameDefine.UpdateVersion = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GameLoadState(IntPtr L)
	{
		// The int cast truncates toward zero. For example, 2.9 becomes 2 and -1.5 becomes -1.
		veltelix.GameDefine.GameLoadState = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_initData(IntPtr L)
	{
		veltelix.GameDefine.initData = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ServerIp(IntPtr L)
	{
		veltelix.GameDefine.ServerIp = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ServerPort(IntPtr L)
	{
		// Same truncating int cast. A Lua value of 8080 arrives as the double 8080.0 and is stored
		// as 8080.
		veltelix.GameDefine.ServerPort = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GameInited(IntPtr L)
	{
		veltelix.GameDefine.GameInited = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsLossLogined(IntPtr L)
	{
		veltelix.GameDefine.IsLossLogined = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnterGame(IntPtr L)
	{
		veltelix.GameDefine.EnterGame = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_netMaxFactor(IntPtr L)
	{
		// netMaxFactor and netMinFactor are converted independently. Nothing here checks how the
		// two values relate to each other.
		veltelix.GameDefine.netMaxFactor = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_netMinFactor(IntPtr L)
	{
		veltelix.GameDefine.netMinFactor = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CG_Enable(IntPtr L)
	{
		// CG_Enable is read as a string, not a boolean. Lua must assign it a string value.
		veltelix.GameDefine.CG_Enable = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ClickEffect(IntPtr L)
	{
		// ClickEffect is also stored as a string taken from index 3.
		veltelix.GameDefine.ClickEffect = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_serverTime(IntPtr L)
	{
		// The value arrives as a double before the long cast. Integers above 2^53 cannot all be
		// held exactly by a double, so very large times may arrive already rounded, and any
		// fraction is dropped.
		veltelix.GameDefine.serverTime = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
