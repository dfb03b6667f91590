/// <summary>
/// Exposes the static members of Umeng.Analytics to Lua scripts, along with a constructor, an
/// instance Dispose and two read-only static properties. Register builds tables of name-to-callback
/// pairs and hands them to LuaScriptMgr.RegisterLib under the Lua name "Umeng.Analytics". Each
/// callback reads its arguments from the Lua stack at indices 1..n, converts them to C# types,
/// forwards them to the matching Umeng.Analytics member and returns the number of values it pushed.
/// Where the C# method has several overloads, the callback picks one by argument count and, when
/// counts collide, by the Lua types of the arguments. Register must run on a state before any
/// script calls these names.
/// </summary>
public class Umeng_AnalyticsWrap
{
	public Umeng_AnalyticsWrap()
	{
	}

	/// <summary>
	/// The Type that GetClassType pushes to Lua; it is set once, when the class is first
	/// initialized.
	/// </summary>
	private static System.Type classType = typeof(Umeng.Analytics);

	/// <summary>
	/// Registers the wrapper on Lua state L. Each LuaMethod pairs the name that scripts use with
	/// the static callback that serves it. The names need not match the C# methods; for example,
	/// "New" maps to _CreateUmeng_Analytics.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("StartWithAppKeyAndChannelId", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.StartWithAppKeyAndChannelId)),
			new LuaMethod("SetLogEnabled", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.SetLogEnabled)),
			new LuaMethod("Event", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.Event)),
			new LuaMethod("EventBegin", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.EventBegin)),
			new LuaMethod("EventEnd", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.EventEnd)),
			new LuaMethod("EventBeginWithPrimarykeyAndAttributes", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.EventBeginWithPrimarykeyAndAttributes)),
			new LuaMethod("EventEndWithPrimarykey", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.EventEndWithPrimarykey)),
			new LuaMethod("EventDuration", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.EventDuration)),
			new LuaMethod("PageBegin", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.PageBegin)),
			new LuaMethod("PageEnd", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.PageEnd)),
			new LuaMethod("GetDeviceInfo", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.GetDeviceInfo)),
			new LuaMethod("SetLogEncryptEnabled", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.SetLogEncryptEnabled)),
			new LuaMethod("SetLatency", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.SetLatency)),
			new LuaMethod("SetContinueSessionMillis", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.SetContinueSessionMillis)),
			new LuaMethod("EnableActivityDurationTrack", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.EnableActivityDurationTrack)),
			new LuaMethod("SetCheckDevice", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.SetCheckDevice)),
			new LuaMethod("onResume", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.onResume)),
			new LuaMethod("onPause", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.onPause)),
			new LuaMethod("onKillProcess", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.onKillProcess)),
			new LuaMethod("UMGameAgentInit", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.UMGameAgentInit)),
			new LuaMethod("Dispose", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.Dispose)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap._CreateUmeng_Analytics)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.GetClassType))
		};
		// Properties exposed to Lua. Each entry gives a getter callback and a null setter, so only
		// reads are wired up here.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("AppKey", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.get_AppKey), null),
			new LuaField("ChannelId", new LuaInterface.LuaCSFunction(Umeng_AnalyticsWrap.get_ChannelId), null)
		};
		// Registers the method and field tables together under the dotted Lua name, tied to
		// typeof(Umeng.Analytics).
		LuaScriptMgr.RegisterLib(L, "Umeng.Analytics", typeof(Umeng.Analytics), methods, fields, typeof(object));
	}

	/// <summary>
	/// Lua constructor behind "New". It accepts no arguments, builds a fresh Umeng.Analytics,
	/// pushes it and returns 1, the number of Lua results.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateUmeng_Analytics(System.IntPtr L)
	{
		int result;
		// lua_gettop gives the number of arguments passed, and any nonzero count takes the error
		// branch.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			Umeng.Analytics o = new Umeng.Analytics();
			LuaScriptMgr.PushObject(L, o);
			result = 1;
		}
		else
		{
			// luaL_error raises a Lua error for the caller; the 0 below stands for no values
			// pushed.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Umeng.Analytics.New");
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Pushes the cached Type and reports one result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Umeng_AnalyticsWrap.classType);
		return 1;
	}

	/// <summary>
	/// Getter for the read-only AppKey field. It reads the static property on every access, so
	/// scripts see its current value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AppKey(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Umeng.Analytics.AppKey);
		return 1;
	}

	/// <summary>
	/// Getter for ChannelId; it reads the static property on each access, as get_AppKey does.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ChannelId(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, Umeng.Analytics.ChannelId);
		return 1;
	}

	/// <summary>
	/// Takes two string arguments, app key at index 1 and channel id at index 2, and returns 0
	/// because nothing is pushed back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StartWithAppKeyAndChannelId(System.IntPtr L)
	{
		// CheckArgsCount is called with 2 before either string is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Umeng.Analytics.StartWithAppKeyAndChannelId(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetLogEnabled(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		Umeng.Analytics.SetLogEnabled(arg0);
		return 0;
	}

	/// <summary>
	/// Dispatches to one of five Event overloads. One argument always goes to Event(string). With
	/// two or three arguments the branches are tried in order, and the first whose CheckTypes test
	/// (starting at index 1) matches wins. For example, ("id", "label") fails the Dictionary test
	/// and falls through to the (string, string) branch. A count of 0, a count of 4 or more, or
	/// unmatched types end in luaL_error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Event(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			Umeng.Analytics.Event(arg0);
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(System.Collections.Generic.Dictionary<string, string>)))
		{
			// The second argument is taken as the pushed Dictionary object and cast back to
			// Dictionary<string, string>.
			string arg0 = LuaScriptMgr.GetString(L, 1);
			System.Collections.Generic.Dictionary<string, string> arg1 = (System.Collections.Generic.Dictionary<string, string>)LuaScriptMgr.GetLuaObject(L, 2);
			Umeng.Analytics.Event(arg0, arg1);
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string)))
		{
			string arg0 = LuaScriptMgr.GetString(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			Umeng.Analytics.Event(arg0, arg1);
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string[]), typeof(int), typeof(string)))
		{
			// Array form: the first argument becomes a string[], and the second is a Lua number
			// truncated toward zero by the int cast, so 3.9 becomes 3.
			string[] arg0 = LuaScriptMgr.GetArrayString(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
			string arg2 = LuaScriptMgr.GetString(L, 3);
			Umeng.Analytics.Event(arg0, arg1, arg2);
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(System.Collections.Generic.Dictionary<string, string>), typeof(int)))
		{
			// Map-plus-number form; the number at index 3 is truncated to int in the same way.
			string arg0 = LuaScriptMgr.GetString(L, 1);
			System.Collections.Generic.Dictionary<string, string> arg1 = (System.Collections.Generic.Dictionary<string, string>)LuaScriptMgr.GetLuaObject(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
			Umeng.Analytics.Event(arg0, arg1, arg2);
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Umeng.Analytics.Event");
		}
		return 0;
	}

	/// <summary>
	/// Chooses the overload by argument count alone, with no type checks. One argument is read as a
	/// single string and two as two strings; any other count raises a Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int EventBegin(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			Umeng.Analytics.EventBegin(arg0);
		}
		else if (count == 2)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			Umeng.Analytics.EventBegin(arg0, arg1);
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Umeng.Analytics.EventBegin");
		}
		return 0;
	}

	/// <summary>
	/// Mirrors EventBegin: one or two string arguments, with the overload selected by count only.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int EventEnd(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			Umeng.Analytics.EventEnd(arg0);
		}
		else if (count == 2)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			Umeng.Analytics.EventEnd(arg0, arg1);
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Umeng.Analytics.EventEnd");
		}
		return 0;
	}

	/// <summary>
	/// Expects exactly three arguments. The third is fetched through GetNetObject with the expected
	/// Dictionary&lt;string, string&gt; type, unlike Event, which uses GetLuaObject after a
	/// CheckTypes test.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int EventBeginWithPrimarykeyAndAttributes(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		System.Collections.Generic.Dictionary<string, string> arg2 = (System.Collections.Generic.Dictionary<string, string>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<string, string>));
		Umeng.Analytics.EventBeginWithPrimarykeyAndAttributes(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Reads the same two leading string arguments that EventBeginWithPrimarykeyAndAttributes
	/// takes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int EventEndWithPrimarykey(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Umeng.Analytics.EventEndWithPrimarykey(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Has three forms. Two arguments are read as (string, number) with no type check, and the
	/// number from GetNumber is truncated to int, so 1500.6 becomes 1500. Three arguments try the
	/// Dictionary form before the (string, string, int) form, and the first CheckTypes match wins.
	/// Any other call raises a Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int EventDuration(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		if (count == 2)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			Umeng.Analytics.EventDuration(arg0, arg1);
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(System.Collections.Generic.Dictionary<string, string>), typeof(int)))
		{
			string arg0 = LuaScriptMgr.GetString(L, 1);
			System.Collections.Generic.Dictionary<string, string> arg1 = (System.Collections.Generic.Dictionary<string, string>)LuaScriptMgr.GetLuaObject(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
			Umeng.Analytics.EventDuration(arg0, arg1, arg2);
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string), typeof(int)))
		{
			string arg0 = LuaScriptMgr.GetString(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
			Umeng.Analytics.EventDuration(arg0, arg1, arg2);
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Umeng.Analytics.EventDuration");
		}
		return 0;
	}

	/// <summary>
	/// Takes exactly one string argument and forwards it to PageBegin.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PageBegin(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Umeng.Analytics.PageBegin(arg0);
		return 0;
	}

	/// <summary>
	/// Takes the same single string argument as PageBegin.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PageEnd(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Umeng.Analytics.PageEnd(arg0);
		return 0;
	}

	/// <summary>
	/// Takes no arguments and pushes the string from GetDeviceInfo, so Lua receives one result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetDeviceInfo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = Umeng.Analytics.GetDeviceInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Reads one bool argument with GetBoolean, as SetLogEnabled does.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetLogEncryptEnabled(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		Umeng.Analytics.SetLogEncryptEnabled(arg0);
		return 0;
	}

	/// <summary>
	/// The single numeric argument is truncated to int by the cast before it is forwarded.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetLatency(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		Umeng.Analytics.SetLatency(arg0);
		return 0;
	}

	/// <summary>
	/// The numeric argument is cast to long, which drops any fraction; for example, 30000.5 becomes
	/// 30000.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetContinueSessionMillis(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 1);
		Umeng.Analytics.SetContinueSessionMillis(arg0);
		return 0;
	}

	/// <summary>
	/// Takes a single bool argument read with GetBoolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int EnableActivityDurationTrack(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		Umeng.Analytics.EnableActivityDurationTrack(arg0);
		return 0;
	}

	/// <summary>
	/// Takes a single bool argument read with GetBoolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetCheckDevice(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		Umeng.Analytics.SetCheckDevice(arg0);
		return 0;
	}

	/// <summary>
	/// onResume, onPause, onKillProcess and UMGameAgentInit below each call CheckArgsCount with 0,
	/// forward the call and push nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int onResume(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Umeng.Analytics.onResume();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int onPause(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Umeng.Analytics.onPause();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int onKillProcess(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Umeng.Analytics.onKillProcess();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UMGameAgentInit(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Umeng.Analytics.UMGameAgentInit();
		return 0;
	}

	/// <summary>
	/// Instance method: the single argument is the object itself, so Lua calls it as obj:Dispose().
	/// GetNetObjectSelf fetches that object from index 1, and Dispose is then called on it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Dispose(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Umeng.Analytics obj = (Umeng.Analytics)LuaScriptMgr.GetNetObjectSelf(L, 1, "Umeng.Analytics");
		obj.Dispose();
		return 0;
	}
}
