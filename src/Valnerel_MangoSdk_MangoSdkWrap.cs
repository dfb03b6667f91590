/*
 * Publishes the static calls and constants of Valnerel.MangoSdk.MangoSdk to Lua under that same
 * dotted name. Register builds a table of callable wrappers and a table of constant fields and
 * hands both to LuaScriptMgr.RegisterLib. Each call wrapper checks the argument count, converts
 * each slot to the C# parameter type, forwards to the static method and returns no values to Lua.
 * Pay and SubmitData take .NET objects rather than Lua tables, so a script builds those first, for
 * example with PayParams.New from the companion wrapper.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes the static members of Valnerel.MangoSdk.MangoSdk to Lua; every entry point reads its
/// arguments by stack position, so Lua callers must pass them in the order the C# signature
/// expects.
/// </summary>
public class Valnerel_MangoSdk_MangoSdkWrap
{
	/// <summary>
	/// Scripts can reach the members below only after this has run on the same Lua state L.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name scripts call with its wrapper; New maps to the parameterless
		// constructor wrapper below.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("SetUserCallback", SetUserCallback),
			new LuaMethod("Init", Init),
			new LuaMethod("Login", Login),
			new LuaMethod("Logout", Logout),
			new LuaMethod("Pay", Pay),
			new LuaMethod("SubmitData", SubmitData),
			new LuaMethod("Exit", Exit),
			new LuaMethod("ReleaseResource", ReleaseResource),
			new LuaMethod("QueryUpdate", QueryUpdate),
			new LuaMethod("DownloadFullRes", DownloadFullRes),
			new LuaMethod("New", _CreateValnerel_MangoSdk_MangoSdk),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every setter slot is null, so scripts can read these five values but have no handler for
		// assigning them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("SUCCEED", get_SUCCEED, null),
			new LuaField("FAILED", get_FAILED, null),
			new LuaField("LOGOUT", get_LOGOUT, null),
			new LuaField("CHANNEL_EXIT", get_CHANNEL_EXIT, null),
			new LuaField("GAME_EXIT", get_GAME_EXIT, null),
		};

		// The Lua-side name must match the string used by scripts; renaming it here breaks every
		// script that indexes Valnerel.MangoSdk.MangoSdk.
		LuaScriptMgr.RegisterLib(L, "Valnerel.MangoSdk.MangoSdk", typeof(Valnerel.MangoSdk.MangoSdk), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateValnerel_MangoSdk_MangoSdk(IntPtr L)
	{
		// lua_gettop gives the number of values the script passed, so MangoSdk.New() yields 1
		// result, while MangoSdk:New() passes the table itself and counts 1.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			Valnerel.MangoSdk.MangoSdk obj = new Valnerel.MangoSdk.MangoSdk();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// In the Lua API, luaL_error raises an error in the calling script and does not come
			// back, so the return 0 only satisfies the C# signature.
			LuaDLL.luaL_error(L, "invalid arguments to method: Valnerel.MangoSdk.MangoSdk.New");
			return 0;
		}
	}

	/// <summary>
	/// Held once in a static field so that GetClassType can push the System.Type of the wrapped
	/// class.
	/// </summary>
	static Type classType = typeof(Valnerel.MangoSdk.MangoSdk);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// The constant getters read static values, ignore the stack and always push one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SUCCEED(IntPtr L)
	{
		LuaScriptMgr.Push(L, Valnerel.MangoSdk.MangoSdk.SUCCEED);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FAILED(IntPtr L)
	{
		LuaScriptMgr.Push(L, Valnerel.MangoSdk.MangoSdk.FAILED);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LOGOUT(IntPtr L)
	{
		LuaScriptMgr.Push(L, Valnerel.MangoSdk.MangoSdk.LOGOUT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CHANNEL_EXIT(IntPtr L)
	{
		LuaScriptMgr.Push(L, Valnerel.MangoSdk.MangoSdk.CHANNEL_EXIT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GAME_EXIT(IntPtr L)
	{
		LuaScriptMgr.Push(L, Valnerel.MangoSdk.MangoSdk.GAME_EXIT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUserCallback(IntPtr L)
	{
		// The count must match two, so a colon call such as MangoSdk:SetUserCallback(a, b), which
		// adds a third value, is rejected.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Valnerel.MangoSdk.MangoSdk.SetUserCallback(arg0, arg1);
		// Returning 0 means the Lua call yields nothing, and this holds for every call wrapper
		// here.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Valnerel.MangoSdk.MangoSdk.Init(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Login(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Valnerel.MangoSdk.MangoSdk.Login(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Logout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Valnerel.MangoSdk.MangoSdk.Logout(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pay(IntPtr L)
	{
		// Pay takes two strings and then a PayParams object in slot 3, such as one made with
		// PayParams.New and filled through its field setters.
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Valnerel.MangoSdk.PayParams arg2 = (Valnerel.MangoSdk.PayParams)LuaScriptMgr.GetNetObject(L, 3, typeof(Valnerel.MangoSdk.PayParams));
		Valnerel.MangoSdk.MangoSdk.Pay(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SubmitData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single argument is fetched as a MangoGameData .NET object, not read from a plain Lua
		// table.
		Valnerel.MangoSdk.MangoGameData arg0 = (Valnerel.MangoSdk.MangoGameData)LuaScriptMgr.GetNetObject(L, 1, typeof(Valnerel.MangoSdk.MangoGameData));
		Valnerel.MangoSdk.MangoSdk.SubmitData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Exit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Valnerel.MangoSdk.MangoSdk.Exit(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReleaseResource(IntPtr L)
	{
		// With zero arguments the count check is the only validation before the static call.
		LuaScriptMgr.CheckArgsCount(L, 0);
		Valnerel.MangoSdk.MangoSdk.ReleaseResource();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int QueryUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		// Slot 3 is converted to a C# bool and passed after the two strings.
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		Valnerel.MangoSdk.MangoSdk.QueryUpdate(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DownloadFullRes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Valnerel.MangoSdk.MangoSdk.DownloadFullRes();
		return 0;
	}
}
