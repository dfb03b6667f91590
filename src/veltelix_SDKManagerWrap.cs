/*
 * Exposes veltelix.SDKManager to Lua scripts through LuaInterface, so Register must run on a Lua
 * state before scripts can use the library. Register builds a table that maps Lua names to static
 * callbacks. Most callbacks follow one pattern: check the argument count, read the target object
 * from stack slot 1 as a Unity object, call the instance method of the same name, and return how
 * many values were pushed back. Scripts cannot construct the object and reach it through
 * GetInstance.
 */
using LuaInterface;

public class veltelix_SDKManagerWrap
{
	public veltelix_SDKManagerWrap()
	{
	}

	/// <summary>
	/// Cached once and handed to Lua by GetClassType.
	/// </summary>
	static System.Type classType = typeof(veltelix.SDKManager);

	public static void Register(System.IntPtr L)
	{
		// Each entry pairs the name scripts call with the static callback that runs. Adding a
		// method to the Lua side means adding both a callback and an entry here.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetInstance", GetInstance),
			new LuaMethod("Clear", Clear),
			new LuaMethod("Init", Init),
			new LuaMethod("Step", Step),
			new LuaMethod("Awake", Awake),
			new LuaMethod("DoInit", DoInit),
			new LuaMethod("DoLogin", DoLogin),
			new LuaMethod("DoLogout", DoLogout),
			new LuaMethod("DoPay", DoPay),
			new LuaMethod("DoSubmitData", DoSubmitData),
			new LuaMethod("DoExit", DoExit),
			new LuaMethod("DoUpdate", DoUpdate),
			new LuaMethod("GetUserId", GetUserId),
			new LuaMethod("New", _Createveltelix_SDKManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// No fields or properties are exposed, so only the methods above are reachable from Lua.
		LuaField[] fields = new LuaField[0];

		// The library is registered under the dotted name "veltelix.SDKManager" with View as its
		// base type, so scripts can also call View's members on this object.
		LuaScriptMgr.RegisterLib(L, "veltelix.SDKManager", typeof(veltelix.SDKManager), regs, fields, typeof(View));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createveltelix_SDKManager(System.IntPtr L)
	{
		// "New" is routed here, so any script calling New gets a Lua error instead of an object.
		LuaDLL.luaL_error(L, "veltelix.SDKManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		// The return value is the number of results left on the Lua stack, here the single Type.
		return 1;
	}

	// veltelix.SDKManager.GetInstance
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInstance(System.IntPtr L)
	{
		// Zero arguments means this is a static call: scripts use a dot call with no self, unlike
		// the instance methods below.
		LuaScriptMgr.CheckArgsCount(L, 0);
		veltelix.SDKManager obj = veltelix.SDKManager.GetInstance();
		// Push selects its UnityEngine.Object overload, so Lua receives the object as
		// a Unity object rather than as a plain managed object.
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	// veltelix.SDKManager.Clear
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(System.IntPtr L)
	{
		// The single argument is the object itself, so scripts call these with colon syntax, as in
		// obj:Clear(). A wrong count is rejected before the object is read.
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SDKManager obj = (veltelix.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SDKManager");
		obj.Clear();
		// Returning 0 tells Lua the call produced no results.
		return 0;
	}

	// veltelix.SDKManager.Init
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SDKManager obj = (veltelix.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SDKManager");
		obj.Init();
		return 0;
	}

	// veltelix.SDKManager.Step
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Step(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SDKManager obj = (veltelix.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SDKManager");
		obj.Step();
		return 0;
	}

	// veltelix.SDKManager.Awake
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Awake(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SDKManager obj = (veltelix.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SDKManager");
		obj.Awake();
		return 0;
	}

	// veltelix.SDKManager.DoInit
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoInit(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SDKManager obj = (veltelix.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SDKManager");
		obj.DoInit();
		return 0;
	}

	// veltelix.SDKManager.DoLogin
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoLogin(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SDKManager obj = (veltelix.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SDKManager");
		obj.DoLogin();
		return 0;
	}

	// veltelix.SDKManager.DoLogout
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoLogout(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SDKManager obj = (veltelix.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SDKManager");
		obj.DoLogout();
		return 0;
	}

	// veltelix.SDKManager.DoPay
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoPay(System.IntPtr L)
	{
		// Two arguments are required: the object in slot 1 and the payment parameters in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.SDKManager obj = (veltelix.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SDKManager");
		// Slot 2 must hold a managed object that converts to PayParams. The cast then gives the
		// typed value that DoPay needs.
		Valnerel.MangoSdk.PayParams arg0 = (Valnerel.MangoSdk.PayParams)LuaScriptMgr.GetNetObject(L, 2, typeof(Valnerel.MangoSdk.PayParams));
		obj.DoPay(arg0);
		return 0;
	}

	// veltelix.SDKManager.DoSubmitData
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoSubmitData(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SDKManager obj = (veltelix.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SDKManager");
		obj.DoSubmitData();
		return 0;
	}

	// veltelix.SDKManager.DoExit
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoExit(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SDKManager obj = (veltelix.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SDKManager");
		obj.DoExit();
		return 0;
	}

	// veltelix.SDKManager.DoUpdate
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoUpdate(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SDKManager obj = (veltelix.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SDKManager");
		obj.DoUpdate();
		return 0;
	}

	// veltelix.SDKManager.GetUserId
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUserId(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SDKManager obj = (veltelix.SDKManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SDKManager");
		// The string result is pushed for Lua, and the return of 1 reports that one value was left
		// on the stack.
		string o = obj.GetUserId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Registered as the __eq metamethod, so a Lua == between two of these objects runs this
	/// callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast turns any value that is not a UnityEngine.Object into null. If both slots
		// hold such values, both become null and the comparison gives true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, so Unity's own equality rules decide the
		// result rather than plain reference comparison.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
