/*
 * Exposes veltelix.LoadManager to Lua scripts. Register builds a table of named C functions and
 * hands it to LuaScriptMgr.RegisterLib, and Lua calls then reach the matching static function
 * here. Each instance function takes the LoadManager from stack slot 1 and converts the later
 * slots to the managed parameter types. It then calls the method, pushes any result and returns
 * how many values it pushed. A callback parameter accepts either an existing .NET delegate or a
 * plain Lua function; a Lua function is wrapped in a closure that pushes the delegate's arguments
 * and runs it with a protected call. Overloaded names are told apart by how many values are on the
 * stack, not by their types.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua bindings for veltelix.LoadManager; each static method below is a Lua C function that reads
/// its arguments from the Lua stack, calls the managed method, and returns how many results it
/// pushed.
/// </summary>
public class veltelix_LoadManagerWrap
{
	/// <summary>
	/// Cached once per class load and handed back unchanged by GetClassType.
	/// </summary>
	static Type classType = typeof(veltelix.LoadManager);

	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua sees with the C function that serves it; "New" maps to a
		// function that only raises an error, and "__eq" supplies the equality metamethod.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetInstance", GetInstance),
			new LuaMethod("GetLoader", GetLoader),
			new LuaMethod("Awake", Awake),
			new LuaMethod("Init", Init),
			new LuaMethod("Step", Step),
			new LuaMethod("LoadAsync", LoadAsync),
			new LuaMethod("LoadWWWs", LoadWWWs),
			new LuaMethod("LoadWWWOrCaches", LoadWWWOrCaches),
			new LuaMethod("LoadWWW", LoadWWW),
			new LuaMethod("LoadWWWOrCache", LoadWWWOrCache),
			new LuaMethod("Clear", Clear),
			new LuaMethod("IELoadAssetAsync", IELoadAssetAsync),
			new LuaMethod("IEPreloadAsset", IEPreloadAsset),
			new LuaMethod("LoadAssetAsync", LoadAssetAsync),
			new LuaMethod("PreloadAsset", PreloadAsset),
			new LuaMethod("New", _Createveltelix_LoadManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Empty, so this table binds no LoadManager fields or properties of its own.
		LuaField[] fields = new LuaField[]
		{
		};

		// Registers the table under "veltelix.LoadManager" with View as the base type, so members
		// not listed here are looked up through the View binding.
		LuaScriptMgr.RegisterLib(L, "veltelix.LoadManager", typeof(veltelix.LoadManager), regs, fields, typeof(View));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createveltelix_LoadManager(IntPtr L)
	{
		// luaL_error raises a Lua error, so calling New from Lua always fails; the return below
		// exists only to satisfy the C# signature.
		LuaDLL.luaL_error(L, "veltelix.LoadManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type object itself, not a LoadManager instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInstance(IntPtr L)
	{
		// GetInstance is static and expects zero stack values, so Lua must use dot syntax; colon
		// syntax would pass the table and make the count 1.
		LuaScriptMgr.CheckArgsCount(L, 0);
		veltelix.LoadManager obj = veltelix.LoadManager.GetInstance();
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLoader(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 is the receiver, so Lua calls this with colon syntax (mgr:GetLoader()); the
		// checked count of 1 is that receiver alone.
		veltelix.LoadManager obj = (veltelix.LoadManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.LoadManager");
		LoadAssets o = obj.GetLoader();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Awake(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.LoadManager obj = (veltelix.LoadManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.LoadManager");
		obj.Awake();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.LoadManager obj = (veltelix.LoadManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.LoadManager");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Step(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.LoadManager obj = (veltelix.LoadManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.LoadManager");
		obj.Step();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAsync(IntPtr L)
	{
		// Seven slots: the receiver followed by the six managed arguments in declaration order.
		LuaScriptMgr.CheckArgsCount(L, 7);
		veltelix.LoadManager obj = (veltelix.LoadManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.LoadManager");
		System.Collections.Generic.IList<AssetNode> arg0 = (System.Collections.Generic.IList<AssetNode>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IList<AssetNode>));
		veltelix.LoadedWS arg1 = null;
		// The Lua type of slot 3 decides whether the LoadedWS argument is taken as an existing
		// delegate or built from a Lua function.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (veltelix.LoadedWS)LuaScriptMgr.GetNetObject(L, 3, typeof(veltelix.LoadedWS));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// The closure captures func and L. When LoadManager later invokes the delegate, it
			// pushes param0 as an object and param1 with PushVarObject, which chooses the push by
			// the value's runtime type, then calls func with those 2 arguments. BeginPCall returns
			// the stack top, and EndPCall restores it, so the stack is back at its earlier height
			// after each invocation.
			arg1 = (param0,param1) => 
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.PushVarObject(L,param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		// GetNumber yields a double, and the cast drops the fraction toward zero: 2.9 becomes 2
		// and -1.5 becomes -1.
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// Whatever value Lua passes in slot 5 goes through as an untyped object.
		object arg3 = LuaScriptMgr.GetVarObject(L, 5);
		bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
		System.Action<AssetNode,bool> arg5 = null;
		LuaTypes funcType6 = LuaDLL.lua_type(L, 7);

		if (funcType6 != LuaTypes.LUA_TFUNCTION)
		{
			 arg5 = (System.Action<AssetNode,bool>)LuaScriptMgr.GetNetObject(L, 7, typeof(System.Action<AssetNode,bool>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 7);
			// Wrapped the same way as slot 3, except param1 is a bool pushed with Push, so the Lua
			// function receives (node, boolean).
			arg5 = (param0,param1) => 
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L,param0);
				LuaScriptMgr.Push(L,param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		// Only the enumerator is pushed; this binding does not advance it, so none of its steps
		// run here.
		System.Collections.IEnumerator o = obj.LoadAsync(arg0, arg1, arg2, arg3, arg4, arg5);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadWWWs(IntPtr L)
	{
		// Six slots: the same layout as LoadAsync without its boolean, so the completion callback
		// moves to slot 6.
		LuaScriptMgr.CheckArgsCount(L, 6);
		veltelix.LoadManager obj = (veltelix.LoadManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.LoadManager");
		System.Collections.Generic.IList<AssetNode> arg0 = (System.Collections.Generic.IList<AssetNode>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IList<AssetNode>));
		veltelix.LoadedWS arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (veltelix.LoadedWS)LuaScriptMgr.GetNetObject(L, 3, typeof(veltelix.LoadedWS));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0,param1) => 
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.PushVarObject(L,param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		object arg3 = LuaScriptMgr.GetVarObject(L, 5);
		System.Action<AssetNode,bool> arg4 = null;
		LuaTypes funcType5 = LuaDLL.lua_type(L, 6);

		if (funcType5 != LuaTypes.LUA_TFUNCTION)
		{
			 arg4 = (System.Action<AssetNode,bool>)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Action<AssetNode,bool>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
			arg4 = (param0,param1) => 
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L,param0);
				LuaScriptMgr.Push(L,param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		// The BatLoader result goes back with PushObject.
		veltelix.BatLoader o = obj.LoadWWWs(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadWWWOrCaches(IntPtr L)
	{
		// Five slots: the same layout as LoadWWWs up to slot 5, with no completion callback.
		LuaScriptMgr.CheckArgsCount(L, 5);
		veltelix.LoadManager obj = (veltelix.LoadManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.LoadManager");
		System.Collections.Generic.IList<AssetNode> arg0 = (System.Collections.Generic.IList<AssetNode>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IList<AssetNode>));
		veltelix.LoadedWS arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (veltelix.LoadedWS)LuaScriptMgr.GetNetObject(L, 3, typeof(veltelix.LoadedWS));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0,param1) => 
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.PushVarObject(L,param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		object arg3 = LuaScriptMgr.GetVarObject(L, 5);
		veltelix.BatLoader o = obj.LoadWWWOrCaches(arg0, arg1, arg2, arg3);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadWWW(IntPtr L)
	{
		// The count includes the receiver. mgr:LoadWWW(node) gives 2 and mgr:LoadWWW(url, cb)
		// gives 3; any other count falls through to the error at the end.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			veltelix.LoadManager obj = (veltelix.LoadManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.LoadManager");
			// The 2-slot form converts slot 2 as an AssetNode; a string passed alone is not
			// rerouted to the string overload.
			AssetNode arg0 = (AssetNode)LuaScriptMgr.GetNetObject(L, 2, typeof(AssetNode));
			obj.LoadWWW(arg0);
			return 0;
		}
		else if (count == 3)
		{
			veltelix.LoadManager obj = (veltelix.LoadManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.LoadManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			LoadedWWW arg1 = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (LoadedWWW)LuaScriptMgr.GetNetObject(L, 3, typeof(LoadedWWW));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				// LoadedWWW takes one parameter, so the Lua callback receives a single argument
				// pushed with PushObject.
				arg1 = (param0) => 
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L,param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			obj.LoadWWW(arg0, arg1);
			return 0;
		}

		// Reached only when the count is neither 2 nor 3.
		LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.LoadManager.LoadWWW");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadWWWOrCache(IntPtr L)
	{
		// Only counts 2 and 4 are accepted, so mgr:LoadWWWOrCache(a, b) with two strings and no
		// callback (count 3) ends in the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			veltelix.LoadManager obj = (veltelix.LoadManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.LoadManager");
			AssetNode arg0 = (AssetNode)LuaScriptMgr.GetNetObject(L, 2, typeof(AssetNode));
			obj.LoadWWWOrCache(arg0);
			return 0;
		}
		else if (count == 4)
		{
			veltelix.LoadManager obj = (veltelix.LoadManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.LoadManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			LoadedWWW arg2 = null;
			LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (LoadedWWW)LuaScriptMgr.GetNetObject(L, 4, typeof(LoadedWWW));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg2 = (param0) => 
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L,param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}

			obj.LoadWWWOrCache(arg0, arg1, arg2);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.LoadManager.LoadWWWOrCache");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.LoadManager obj = (veltelix.LoadManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.LoadManager");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IELoadAssetAsync(IntPtr L)
	{
		// Four slots: receiver, two strings, then the GameObject callback.
		LuaScriptMgr.CheckArgsCount(L, 4);
		veltelix.LoadManager obj = (veltelix.LoadManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.LoadManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.Action<UnityEngine.GameObject> arg2 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<UnityEngine.GameObject>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			// The GameObject is pushed with Push, so the Lua callback receives the Unity object as
			// its only argument.
			arg2 = (param0) => 
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L,param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// This is the enumerator-returning form; LoadAssetAsync below takes the same arguments but
		// gives Lua nothing back.
		System.Collections.IEnumerator o = obj.IELoadAssetAsync(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IEPreloadAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		veltelix.LoadManager obj = (veltelix.LoadManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.LoadManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.Action<UnityEngine.GameObject> arg2 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<UnityEngine.GameObject>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg2 = (param0) => 
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L,param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// Same argument handling as IELoadAssetAsync, but it calls IEPreloadAsset and pushes the
		// enumerator that method returns.
		System.Collections.IEnumerator o = obj.IEPreloadAsset(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAssetAsync(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		veltelix.LoadManager obj = (veltelix.LoadManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.LoadManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.Action<UnityEngine.GameObject> arg2 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<UnityEngine.GameObject>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg2 = (param0) => 
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L,param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// Nothing is pushed, so the Lua call yields no values; results reach Lua only through the
		// callback.
		obj.LoadAssetAsync(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadAsset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		veltelix.LoadManager obj = (veltelix.LoadManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.LoadManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.Action<UnityEngine.GameObject> arg2 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg2 = (System.Action<UnityEngine.GameObject>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<UnityEngine.GameObject>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg2 = (param0) => 
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L,param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// Mirrors LoadAssetAsync: same slots and callback wrapping, with no return value.
		obj.PreloadAsset(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-casts turn any non-Unity value into null, so two such values compare equal.
		// UnityEngine.Object's == also treats a destroyed object as equal to null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
