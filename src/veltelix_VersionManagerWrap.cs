/*
 * Exposes veltelix.VersionManager to Lua. Register builds one table of method wrappers and one of
 * field accessors and hands both to LuaScriptMgr.RegisterLib; after that, Lua calls land in the
 * static functions below. Each wrapper works on the stack of the calling Lua state: it checks the
 * argument count, converts stack positions to C# values, calls the manager, pushes any result and
 * returns how many values it pushed. Instance wrappers expect the manager itself at index 1 and
 * their arguments from index 2. Wrappers for static members read their arguments from index 1. Lua
 * cannot construct a manager; it gets one through GetInstance.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for veltelix.VersionManager. Each wrapper reads its arguments from the Lua stack by
/// position, calls the manager, and returns how many results it pushed.
/// </summary>
public class veltelix_VersionManagerWrap
{
	/// <summary>
	/// Holds no state of its own and builds fresh arrays on every call. It has to run against a Lua
	/// state before any script there touches veltelix.VersionManager.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua sees with its wrapper. "New" maps to a wrapper that only
		// raises an error, and "__eq" routes Lua's == operator to the Unity object comparison in
		// Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetInstance", GetInstance),
			new LuaMethod("addCount", addCount),
			new LuaMethod("initVersion", initVersion),
			new LuaMethod("createFromFile", createFromFile),
			new LuaMethod("GetUndoneDownFileKey", GetUndoneDownFileKey),
			new LuaMethod("UpdateDownFile", UpdateDownFile),
			new LuaMethod("clearCache", clearCache),
			new LuaMethod("dicToVer", dicToVer),
			new LuaMethod("verToDic", verToDic),
			new LuaMethod("setComFileList", setComFileList),
			new LuaMethod("getComFileList", getComFileList),
			new LuaMethod("setVerNumber", setVerNumber),
			new LuaMethod("getVerNumber", getVerNumber),
			new LuaMethod("getVerFileMd5", getVerFileMd5),
			new LuaMethod("loadCom", loadCom),
			new LuaMethod("GetConfigAssets", GetConfigAssets),
			new LuaMethod("GetLangAssets", GetLangAssets),
			new LuaMethod("GetComAssets", GetComAssets),
			new LuaMethod("GetUpdateAssets", GetUpdateAssets),
			new LuaMethod("GetModuleAssets", GetModuleAssets),
			new LuaMethod("getStartMoviePath", getStartMoviePath),
			new LuaMethod("getAssetNode", getAssetNode),
			new LuaMethod("Clear", Clear),
			new LuaMethod("Init", Init),
			new LuaMethod("Step", Step),
			new LuaMethod("New", _Createveltelix_VersionManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry gives a getter and a setter. Only locker has a setter; every other field
		// passes null for it, so this binding offers no way to assign those fields from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("locker", get_locker, set_locker),
			new LuaField("configUpdateMap", get_configUpdateMap, null),
			new LuaField("langUpdateMap", get_langUpdateMap, null),
			new LuaField("luaUpdateMap", get_luaUpdateMap, null),
			new LuaField("update", get_update, null),
			new LuaField("comm", get_comm, null),
			new LuaField("updateAsset", get_updateAsset, null),
			new LuaField("localVersionPath", get_localVersionPath, null),
			new LuaField("localDecompressFlgPath", get_localDecompressFlgPath, null),
			new LuaField("localVerNumber", get_localVerNumber, null),
			new LuaField("serverVerNumber", get_serverVerNumber, null),
			new LuaField("Progress", get_Progress, null),
			new LuaField("state", get_state, null),
			new LuaField("downTotalLen", get_downTotalLen, null),
			new LuaField("downCurrentLen", get_downCurrentLen, null),
			new LuaField("downSpeed", get_downSpeed, null),
		};

		// This registers every method and field above under the Lua name veltelix.VersionManager,
		// with View passed as the base type. A name listed in regs or fields but missing its
		// wrapper would fail to compile, so the lists and the functions below change together.
		LuaScriptMgr.RegisterLib(L, "veltelix.VersionManager", typeof(veltelix.VersionManager), regs, fields, typeof(View));
	}

	/// <summary>
	/// Calling New from Lua produces an error rather than an object, so scripts have to obtain the
	/// manager through GetInstance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createveltelix_VersionManager(IntPtr L)
	{
		// luaL_error raises a Lua error carrying this message. The 0 returned below only satisfies
		// the C# signature.
		LuaDLL.luaL_error(L, "veltelix.VersionManager class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// The System.Type of the manager, kept in a static field so that GetClassType can push it to
	/// Lua on each call.
	/// </summary>
	static Type classType = typeof(veltelix.VersionManager);

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes exactly one value, the Type object, so the wrapper reports one result.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_locker(IntPtr L)
	{
		// Every getter starts the same way: it reads the object at index 1 and casts it to the
		// manager type. GetLuaObject yields null when that slot does not hold a live C# object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        // When no manager was found, the message depends on what sits at index 1. A Lua table
        // there produces "unknown member name", while anything else, typically nil, produces the
        // "attempt to index ... on a nil value" message.
        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name locker");
            else
                LuaDLL.luaL_error(L, "attempt to index locker on a nil value");
        }

        // locker is pushed with PushVarObject, which matches set_locker reading the value back
        // with GetVarObject. The maps below use PushObject instead.
        LuaScriptMgr.PushVarObject(L, obj.locker);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_configUpdateMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name configUpdateMap");
            else
                LuaDLL.luaL_error(L, "attempt to index configUpdateMap on a nil value");
        }

        // configUpdateMap has no setter, so Lua can read the map object through this getter but
        // cannot replace it with another one.
        LuaScriptMgr.PushObject(L, obj.configUpdateMap);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_langUpdateMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name langUpdateMap");
            else
                LuaDLL.luaL_error(L, "attempt to index langUpdateMap on a nil value");
        }

        // Works the same way as configUpdateMap: the value is pushed with PushObject and there is
        // no setter.
        LuaScriptMgr.PushObject(L, obj.langUpdateMap);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaUpdateMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name luaUpdateMap");
            else
                LuaDLL.luaL_error(L, "attempt to index luaUpdateMap on a nil value");
        }

        // Uses the same pattern as the other two update maps: the getter pushes with PushObject
        // and no setter is registered.
        LuaScriptMgr.PushObject(L, obj.luaUpdateMap);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_update(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name update");
            else
                LuaDLL.luaL_error(L, "attempt to index update on a nil value");
        }

        // update, comm and updateAsset are pushed as objects with PushObject, in the same way as
        // the maps above.
        LuaScriptMgr.PushObject(L, obj.update);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_comm(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name comm");
            else
                LuaDLL.luaL_error(L, "attempt to index comm on a nil value");
        }

        LuaScriptMgr.PushObject(L, obj.comm);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_updateAsset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name updateAsset");
            else
                LuaDLL.luaL_error(L, "attempt to index updateAsset on a nil value");
        }

        LuaScriptMgr.PushObject(L, obj.updateAsset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_localVersionPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name localVersionPath");
            else
                LuaDLL.luaL_error(L, "attempt to index localVersionPath on a nil value");
        }

        // Strings and numeric fields use Push. C# overload resolution picks the Push overload from
        // the field's compile-time type.
        LuaScriptMgr.Push(L, obj.localVersionPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_localDecompressFlgPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name localDecompressFlgPath");
            else
                LuaDLL.luaL_error(L, "attempt to index localDecompressFlgPath on a nil value");
        }

        // Read-only from Lua, like localVersionPath. The path is whatever the manager holds at the
        // moment of the call.
        LuaScriptMgr.Push(L, obj.localDecompressFlgPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_localVerNumber(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name localVerNumber");
            else
                LuaDLL.luaL_error(L, "attempt to index localVerNumber on a nil value");
        }

        // The local and server version numbers come from separate getters, so comparing them in
        // Lua takes two calls on the manager.
        LuaScriptMgr.Push(L, obj.localVerNumber);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serverVerNumber(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name serverVerNumber");
            else
                LuaDLL.luaL_error(L, "attempt to index serverVerNumber on a nil value");
        }

        LuaScriptMgr.Push(L, obj.serverVerNumber);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Progress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name Progress");
            else
                LuaDLL.luaL_error(L, "attempt to index Progress on a nil value");
        }

        // Progress is read fresh on every access. A Lua loop that polls it sees the manager's
        // value at the moment of each read.
        LuaScriptMgr.Push(L, obj.Progress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name state");
            else
                LuaDLL.luaL_error(L, "attempt to index state on a nil value");
        }

        // state is pushed through the Push overload that matches its declared type. Lua receives
        // whatever representation that overload produces.
        LuaScriptMgr.Push(L, obj.state);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_downTotalLen(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name downTotalLen");
            else
                LuaDLL.luaL_error(L, "attempt to index downTotalLen on a nil value");
        }

        // Each download counter is fetched by its own getter call. A Lua expression that combines
        // downCurrentLen with downTotalLen therefore reads them at two separate moments.
        LuaScriptMgr.Push(L, obj.downTotalLen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_downCurrentLen(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name downCurrentLen");
            else
                LuaDLL.luaL_error(L, "attempt to index downCurrentLen on a nil value");
        }

        LuaScriptMgr.Push(L, obj.downCurrentLen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_downSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name downSpeed");
            else
                LuaDLL.luaL_error(L, "attempt to index downSpeed on a nil value");
        }

        // downSpeed is read-only here, like the other download counters. It is pushed with the
        // Push overload for its declared type.
        LuaScriptMgr.Push(L, obj.downSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_locker(IntPtr L)
	{
		// The setter uses the same null check and error messages as get_locker, so assigning
		// locker on nil or on a plain table fails in the same way.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)o;

        if (obj == null)
        {
            LuaTypes argType = LuaDLL.lua_type(L, 1);

            if (argType == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name locker");
            else
                LuaDLL.luaL_error(L, "attempt to index locker on a nil value");
        }

        // The object sits at index 1 and the new value is read from index 3; index 2 is not read
        // by this setter. GetVarObject pairs with the PushVarObject call in get_locker.
        obj.locker = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInstance(IntPtr L)
	{
		// GetInstance is static and accepts zero arguments, so Lua must call it with a dot.
		// Calling it as VersionManager:GetInstance() would put one value on the stack, and
		// CheckArgsCount would reject the call.
		LuaScriptMgr.CheckArgsCount(L, 0);
		veltelix.VersionManager o = veltelix.VersionManager.GetInstance();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int addCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// For instance methods the argument count includes self at index 1. GetUnityObjectSelf
		// checks that self is a veltelix.VersionManager and fails the call otherwise.
		veltelix.VersionManager obj = (veltelix.VersionManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.VersionManager");
		obj.addCount();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int initVersion(IntPtr L)
	{
		// The count of 2 is self plus one callback. Calling obj:initVersion(fn) from Lua puts obj
		// at index 1 and fn at index 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.VersionManager obj = (veltelix.VersionManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.VersionManager");
		// GetLuaFunction wraps the Lua function at index 2 as a LuaFunction that the manager
		// receives as its argument.
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.initVersion(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int createFromFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.VersionManager obj = (veltelix.VersionManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.VersionManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The AssetBundle that createFromFile returns goes back to Lua as the single result.
		UnityEngine.AssetBundle o = obj.createFromFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUndoneDownFileKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.VersionManager obj = (veltelix.VersionManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.VersionManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The string result goes back to Lua unchanged through Push.
		string o = obj.GetUndoneDownFileKey(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateDownFile(IntPtr L)
	{
		// Example of the stack layout: obj:UpdateDownFile("a", "b") leaves obj at index 1, "a" at
		// 2 and "b" at 3, which gives the count of 3 checked here. The wrapper pushes nothing, so
		// it returns 0.
		LuaScriptMgr.CheckArgsCount(L, 3);
		veltelix.VersionManager obj = (veltelix.VersionManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.VersionManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.UpdateDownFile(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int clearCache(IntPtr L)
	{
		// clearCache is static and takes no arguments, so it is called with a dot and any extra
		// value fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		veltelix.VersionManager.clearCache();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int dicToVer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// No self here; index 1 must hold a .NET Dictionary<string,string>, such as the one
		// verToDic returns. GetNetObject is given the expected type to check against.
		System.Collections.Generic.Dictionary<string,string> arg0 = (System.Collections.Generic.Dictionary<string,string>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.Dictionary<string,string>));
		string o = veltelix.VersionManager.dicToVer(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int verToDic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Collections.Generic.Dictionary<string,string> o = veltelix.VersionManager.verToDic(arg0);
		// The dictionary goes back through PushObject, so Lua holds it as the same .NET type that
		// dicToVer expects at index 1.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setComFileList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// setComFileList takes a System.Text.StringBuilder object from Lua rather than a Lua
		// string, so the script must first hold a .NET StringBuilder.
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Text.StringBuilder));
		veltelix.VersionManager.setComFileList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getComFileList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = veltelix.VersionManager.getComFileList(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setVerNumber(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Static, with two arguments: the StringBuilder at index 1 and a string at index 2. A call
		// with a colon would shift both positions and change the count.
		System.Text.StringBuilder arg0 = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Text.StringBuilder));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		veltelix.VersionManager.setVerNumber(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getVerNumber(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Static and string-in, string-out, like getComFileList and getVerFileMd5; each one reads
		// its single argument from index 1.
		string o = veltelix.VersionManager.getVerNumber(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getVerFileMd5(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = veltelix.VersionManager.getVerFileMd5(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int loadCom(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.VersionManager obj = (veltelix.VersionManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.VersionManager");
		// Follows the same shape as initVersion: self at index 1 and a Lua function at index 2,
		// passed to the manager as a LuaFunction.
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.loadCom(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetConfigAssets(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.VersionManager");
		// The four list getters (config, lang, com and update) take only self and push a
		// List<AssetNode> as one object with PushObject.
		System.Collections.Generic.List<AssetNode> o = obj.GetConfigAssets();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLangAssets(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.VersionManager");
		System.Collections.Generic.List<AssetNode> o = obj.GetLangAssets();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComAssets(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.VersionManager");
		System.Collections.Generic.List<AssetNode> o = obj.GetComAssets();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUpdateAssets(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.VersionManager");
		System.Collections.Generic.List<AssetNode> o = obj.GetUpdateAssets();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetModuleAssets(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.VersionManager obj = (veltelix.VersionManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.VersionManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		AssetNode[] o = obj.GetModuleAssets(arg0);
		// GetModuleAssets differs from the list getters in two ways: it takes a string argument at
		// index 2, and it returns an AssetNode array that is pushed with PushArray.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getStartMoviePath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.VersionManager");
		string o = obj.getStartMoviePath();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getAssetNode(IntPtr L)
	{
		// Static, with five positional arguments and no self. The fourth argument may be either a
		// LoadedWWW delegate already living on the .NET side or a plain Lua function.
		LuaScriptMgr.CheckArgsCount(L, 5);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		LoadedWWW arg3 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

		// When index 4 holds anything other than a Lua function, it is taken as a .NET LoadedWWW
		// object through GetNetObject.
		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			arg3 = (LoadedWWW)LuaScriptMgr.GetNetObject(L, 4, typeof(LoadedWWW));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			// A Lua function is wrapped in a LoadedWWW lambda. Each time the manager invokes it,
			// BeginPCall records the stack top, param0 is pushed as the only argument, PCall(top,
			// 1) runs the function with that one argument, and EndPCall(top) restores the stack.
			// The lambda captures both L and func, so every callback runs in the state that made
			// this call.
			arg3 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// The fifth argument is read only after the callback has been built. Positions are fixed,
		// so index 5 is always the last argument.
		string arg4 = LuaScriptMgr.GetLuaString(L, 5);
		AssetNode o = veltelix.VersionManager.getAssetNode(arg0,arg1,arg2,arg3,arg4);
		// The AssetNode that getAssetNode builds goes back to Lua as a single object.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// Clear, Init and Step each take only self and forward straight to the manager. These
		// wrappers impose no order among the three calls.
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.VersionManager");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.VersionManager");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Step(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.VersionManager obj = (veltelix.VersionManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.VersionManager");
		obj.Step();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-casts turn any operand that is not a UnityEngine.Object into null. For example,
		// comparing two separate non-Unity values makes both arg0 and arg1 null, so the result is
		// true.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's overloaded == operator, which also treats a destroyed Unity
		// object as equal to null.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

}
