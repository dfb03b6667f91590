/*
 * Binds the C# asset manager to a Lua state so scripts can call its loading, module, cache and
 * unloading methods. Register builds one table of name-to-callback pairs and one getter/setter
 * pair for the bl field, then hands both to LuaScriptMgr.RegisterLib together with View as the
 * base type. Each callback reads its arguments from the Lua stack by position and converts them to
 * C# types. It then calls the matching manager method, pushes any result and returns how many
 * values it pushed, 0 or 1. Scripts get an instance through GetInstance, because New only raises
 * an error; the other member wrappers then expect that instance as their first argument.
 */
using System;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Exposes veltelix.AssetManager to Lua as a static table of C# callbacks. In the member wrappers,
/// stack index 1 is the manager itself (a colon call from Lua), so CheckArgsCount always counts
/// self: a C# method with one parameter checks for 2.
/// </summary>
public class veltelix_AssetManagerWrap
{
	public veltelix_AssetManagerWrap()
	{
	}

	/// <summary>
	/// Set once when the class is initialised; GetClassType pushes this same Type object on every
	/// call.
	/// </summary>
	static Type classType = typeof(veltelix.AssetManager);

	public static void Register(IntPtr L)
	{
		// Each key is the name Lua scripts call, so keys such as AddPermanentMoudle must keep
		// their exact spelling even if the C# method is renamed. __eq is Lua's metamethod name for
		// ==, and New is bound to a callback that refuses construction.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetInstance", GetInstance),
			new LuaMethod("AddPermanentMoudle", AddPermanentMoudle),
			new LuaMethod("IsPermanentMoudle", IsPermanentMoudle),
			new LuaMethod("loadConfigStr", loadConfigStr),
			new LuaMethod("loadConfigSlim", loadConfigSlim),
			new LuaMethod("loadConfig", loadConfig),
			new LuaMethod("loadLang", loadLang),
			new LuaMethod("loadLuaModule", loadLuaModule),
			new LuaMethod("loadLua", loadLua),
			new LuaMethod("loadLuaBytes", loadLuaBytes),
			new LuaMethod("getMainFromAssets", getMainFromAssets),
			new LuaMethod("getMainScene", getMainScene),
			new LuaMethod("getMainFromBundles", getMainFromBundles),
			new LuaMethod("getGameAssetAsync", getGameAssetAsync),
			new LuaMethod("getGameAsset", getGameAsset),
			new LuaMethod("getPress", getPress),
			new LuaMethod("loadModule", loadModule),
			new LuaMethod("DestroyModulesAsset", DestroyModulesAsset),
			new LuaMethod("DestroyAllModule", DestroyAllModule),
			new LuaMethod("getModule", getModule),
			new LuaMethod("AddModule", AddModule),
			new LuaMethod("DestroyModule", DestroyModule),
			new LuaMethod("getOftenModule", getOftenModule),
			new LuaMethod("registerDontDestroyObject", registerDontDestroyObject),
			new LuaMethod("destroyDontDestroyObject", destroyDontDestroyObject),
			new LuaMethod("UnloadBundle", UnloadBundle),
			new LuaMethod("UnloadAsset", UnloadAsset),
			new LuaMethod("UnloadUnusedAssets", UnloadUnusedAssets),
			new LuaMethod("gc", gc),
			new LuaMethod("changeScene", changeScene),
			new LuaMethod("Clear", Clear),
			new LuaMethod("Init", Init),
			new LuaMethod("Step", Step),
			new LuaMethod("setModuleCache", setModuleCache),
			new LuaMethod("getModuleCache", getModuleCache),
			new LuaMethod("clearModuleCache", clearModuleCache),
			new LuaMethod("New", _Createveltelix_AssetManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// bl is the only data member exposed. Its getter and setter are separate callbacks with
		// different stack layouts, described at each.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("bl", get_bl, set_bl),
		};

		// The dotted string is the name this library is registered under, and regs and fields
		// supply every member Lua can reach through it from this wrapper.
		LuaScriptMgr.RegisterLib(L, "veltelix.AssetManager", typeof(veltelix.AssetManager), regs, fields, typeof(View));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createveltelix_AssetManager(IntPtr L)
	{
		// luaL_error raises a Lua error in the calling script; the return 0 exists only to satisfy
		// the C# delegate signature.
		LuaDLL.luaL_error(L, "veltelix.AssetManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type object itself rather than an instance, so Lua code receives the
		// reflected class.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bl(IntPtr L)
	{
		// The direct cast throws InvalidCastException if index 1 holds a C# object of another
		// type; only a missing object reaches the null branch below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.AssetManager obj = (veltelix.AssetManager)o;

		if (obj == null)
		{
			// A table at index 1 usually means the member was read on the class table rather than
			// on an instance, so the message reports an unknown member instead of a nil index.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bl");
			else
				LuaDLL.luaL_error(L, "attempt to index bl on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.bl);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bl(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.AssetManager obj = (veltelix.AssetManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bl");
			else
				LuaDLL.luaL_error(L, "attempt to index bl on a nil value");
		}

		// The value is read from index 3 because an assignment such as mgr.bl = x reaches a setter
		// as (object, key, value), with the key "bl" at index 2.
		obj.bl = (veltelix.BatLoader)LuaScriptMgr.GetNetObject(L, 3, typeof(veltelix.BatLoader));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInstance(IntPtr L)
	{
		// A static method has no self, so it must be called with a dot, as
		// veltelix.AssetManager.GetInstance(). A colon call would put the class table on the
		// stack, make the count 1, and fail this check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		veltelix.AssetManager obj = veltelix.AssetManager.GetInstance();
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddPermanentMoudle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.AddPermanentMoudle(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsPermanentMoudle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The C# bool becomes a Lua boolean, so scripts can test it directly in an if.
		bool o = obj.IsPermanentMoudle(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int loadConfigStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.loadConfigStr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int loadConfigSlim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		veltelix.ConfigObject o = obj.loadConfigSlim(arg0);
		// ConfigObject goes through PushObject, while the GameObject and BaseModule results
		// elsewhere in this class use Push overloads.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int loadConfig(IntPtr L)
	{
		// The count of 5 is self, two strings and two separator codes. For example,
		// mgr:loadConfig(a, b, 44, 59) fills exactly five stack slots, and 44 and 59 become ','
		// and ';'.
		LuaScriptMgr.CheckArgsCount(L, 5);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// Lua has no char type, so each separator arrives as a character code and is narrowed
		// to char. For example, 44 becomes ','. Values outside 0 to 65535 wrap in the
		// cast.
		char arg2 = (char)LuaScriptMgr.GetNumber(L, 4);
		char arg3 = (char)LuaScriptMgr.GetNumber(L, 5);
		veltelix.ConfigObject o = obj.loadConfig(arg0, arg1, arg2, arg3);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int loadLang(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.loadLang(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int loadLuaModule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		object[] o = obj.loadLuaModule(arg0);
		// The object[] result goes through PushArray, so it reaches Lua as one value, matching the
		// single return count.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int loadLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.loadLua(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int loadLuaBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		byte[] o = obj.loadLuaBytes(arg0);
		// The bytes go through PushArray as an array object, the same path as loadLuaModule, not
		// through Push as a Lua string.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getMainFromAssets(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.GameObject o = obj.getMainFromAssets(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getMainScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.GameObject o = obj.getMainScene(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getMainFromBundles(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		// The dictionary is fetched as an existing C# object of the interface type; it is not
		// built from the contents of a Lua table by this line.
		System.Collections.Generic.IDictionary<string,UnityEngine.AssetBundle> arg0 = (System.Collections.Generic.IDictionary<string,UnityEngine.AssetBundle>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<string,UnityEngine.AssetBundle>));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		UnityEngine.GameObject o = obj.getMainFromBundles(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getGameAssetAsync(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		// The enum arrives as a boxed object that holds the enum type itself, so the cast unboxes
		// it directly.
		veltelix.AssetGetType arg0 = (veltelix.AssetGetType)LuaScriptMgr.GetNetObject(L, 2, typeof(veltelix.AssetGetType));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// The Lua function is wrapped as a LuaFunction object and handed to the manager. This
		// wrapper pushes nothing, so any result of the async load must come back through that
		// function.
		LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 4);
		obj.getGameAssetAsync(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getGameAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		// The enum is read the same way as in getGameAssetAsync.
		veltelix.AssetGetType arg0 = (veltelix.AssetGetType)LuaScriptMgr.GetNetObject(L, 2, typeof(veltelix.AssetGetType));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// The fourth slot is read as a Unity object of type Texture2D and passed straight to
		// getGameAsset along with the enum and the string.
		UnityEngine.Texture2D arg2 = (UnityEngine.Texture2D)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.Texture2D));
		UnityEngine.Object o = obj.getGameAsset(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getPress(IntPtr L)
	{
		// A count of 1 means self only. A call such as mgr:getPress() passes the check, while
		// mgr.getPress() with a dot passes 0 arguments and fails.
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		float o = obj.getPress();
		// The float result is pushed as a Lua number.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int loadModule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
		veltelix.ViewData arg2 = (veltelix.ViewData)LuaScriptMgr.GetNetObject(L, 4, typeof(veltelix.ViewData));
		obj.loadModule(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyModulesAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		obj.DestroyModulesAsset();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyAllModule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		obj.DestroyAllModule();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getModule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		veltelix.BaseModule o = obj.getModule(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddModule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		veltelix.BaseModule arg1 = (veltelix.BaseModule)LuaScriptMgr.GetUnityObject(L, 3, typeof(veltelix.BaseModule));
		obj.AddModule(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyModule(IntPtr L)
	{
		// DestroyModule has two C# overloads, so the wrapper picks one by stack size instead of
		// calling CheckArgsCount. mgr:DestroyModule("x") gives 2 and calls the one-parameter form.
		// mgr:DestroyModule("x", true) gives 3 and calls the two-parameter form.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.DestroyModule(arg0);
			return 0;
		}
		else if (count == 3)
		{
			veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// GetBoolean reads index 3 as a Lua boolean for the second parameter of the
			// two-argument overload.
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.DestroyModule(arg0, arg1);
			return 0;
		}

		// Any other count, including a dot call that leaves out self, falls through to this error.
		LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.AssetManager.DestroyModule");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getOftenModule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		veltelix.BaseModule o = obj.getOftenModule(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int registerDontDestroyObject(IntPtr L)
	{
		// The count of 3 is self, a key string and the Unity object to register. The bool result
		// is pushed back so the script can see what the manager reported.
		LuaScriptMgr.CheckArgsCount(L, 3);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Any UnityEngine.Object subtype is accepted here, because the requested type is the Unity
		// base class.
		UnityEngine.Object arg1 = LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Object));
		bool o = obj.registerDontDestroyObject(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int destroyDontDestroyObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.destroyDontDestroyObject(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadBundle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		// Both the bundle and the flag are passed through unchanged; what the flag controls is
		// decided inside the manager's UnloadBundle.
		UnityEngine.AssetBundle arg0 = (UnityEngine.AssetBundle)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.AssetBundle));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.UnloadBundle(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		// Like registerDontDestroyObject, this reads the Unity base type, so any Unity object can
		// be passed.
		UnityEngine.Object arg0 = LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Object));
		obj.UnloadAsset(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnloadUnusedAssets(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		obj.UnloadUnusedAssets();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int gc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		obj.gc();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int changeScene(IntPtr L)
	{
		// Like the other parameterless members below (Clear, Init, Step, gc), this wrapper only
		// checks self and forwards the call, pushing nothing back to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		obj.changeScene();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Step(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		obj.Step();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setModuleCache(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// GetVarObject takes the third slot as a general object rather than checking one type, so
		// a script can store any value under the key.
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.setModuleCache(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getModuleCache(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		object o = obj.getModuleCache(arg0);
		// PushVarObject is the push-side counterpart of the GetVarObject call in setModuleCache,
		// so values stored and read back through this pair use matching conversions.
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int clearModuleCache(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.AssetManager obj = (veltelix.AssetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.AssetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Only the key is passed; what is cleared is decided inside the manager's
		// clearModuleCache.
		obj.clearModuleCache(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any non-Unity value, including nil, into null. Two such operands
		// therefore compare equal, because null == null is true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This is UnityEngine.Object's overloaded ==, which also treats a destroyed Unity object
		// as equal to null, so it is not a plain reference comparison.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
