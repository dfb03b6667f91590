/*
 * Exposes veltelix.SoundManager to Lua by pairing Lua-visible names with static callbacks and
 * handing both tables to LuaScriptMgr.RegisterLib. Each callback reads its arguments from the Lua
 * stack by position, calls the matching C# member and returns how many values it pushed back. For
 * instance methods, slot 1 holds the SoundManager itself, so the argument counts they check
 * include that self slot. GetInstance, isEmulator and the rate field are static and read no self.
 * A Lua script therefore calls GetInstance first and passes the result as self to the other
 * methods.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for veltelix.SoundManager. It is registered as "veltelix.SoundManager" with View
/// as the parent type. Instances are obtained through GetInstance, never through New.
/// </summary>
public class veltelix_SoundManagerWrap
{
	/// <summary>
	/// Cached Type returned to Lua by GetClassType, so each call pushes the same object without
	/// calling typeof again.
	/// </summary>
	private static System.Type classType = typeof(veltelix.SoundManager);

	public static void Register(System.IntPtr L)
	{
		// Method table: each entry binds a name visible from Lua to one of the callbacks below.
		// "New" is bound to a callback that only raises an error.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetInstance", GetInstance),
			new LuaMethod("Init", Init),
			new LuaMethod("setMusitInfoStart", setMusitInfoStart),
			new LuaMethod("Step", Step),
			new LuaMethod("Clear", Clear),
			new LuaMethod("PlayMusic", PlayMusic),
			new LuaMethod("SetMusicMute", SetMusicMute),
			new LuaMethod("PauseMusic", PauseMusic),
			new LuaMethod("StopMusic", StopMusic),
			new LuaMethod("PlayEffectNew", PlayEffectNew),
			new LuaMethod("PlayEffect0", PlayEffect0),
			new LuaMethod("StopEffect", StopEffect),
			new LuaMethod("StopAllEffect", StopAllEffect),
			new LuaMethod("hasEffect", hasEffect),
			new LuaMethod("playClickEffect", playClickEffect),
			new LuaMethod("playMovie", playMovie),
			new LuaMethod("isEmulator", isEmulator),
			new LuaMethod("New", _Createveltelix_SoundManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Field table entries are name, getter and setter. rate and currentMusic have a null
		// setter, so Lua can read them but has no setter to assign through.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("rate", get_rate, null),
			new LuaField("effectEable", get_effectEable, set_effectEable),
			new LuaField("musicEable", get_musicEable, set_musicEable),
			new LuaField("currentMusic", get_currentMusic, null),
		};

		// RegisterLib takes the method and field tables together with the Type, so this single
		// call publishes the whole binding.
		LuaScriptMgr.RegisterLib(L, "veltelix.SoundManager", typeof(veltelix.SoundManager), regs, fields, typeof(View));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createveltelix_SoundManager(IntPtr L)
	{
		// Raises a Lua error, so Lua code cannot construct a SoundManager through New.
		LuaDLL.luaL_error(L, "veltelix.SoundManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rate(IntPtr L)
	{
        // rate is static, so no self argument is read from the stack.
        LuaScriptMgr.Push(L, veltelix.SoundManager.rate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_effectEable(IntPtr L)
	{
		// Getters read self with GetLuaObject rather than GetUnityObjectSelf. A missing object
		// then leads to one of the two error texts below, chosen by the Lua type in slot 1.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.SoundManager obj = (veltelix.SoundManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A Lua table in slot 1 means the member lookup reached a table that is not a
			// SoundManager. Any other type is reported as a nil index.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effectEable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effectEable on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.effectEable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_musicEable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.SoundManager obj = (veltelix.SoundManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name musicEable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index musicEable on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.musicEable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currentMusic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.SoundManager obj = (veltelix.SoundManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currentMusic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currentMusic on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.currentMusic);
		return 1;
	}

	/// <summary>
	/// Same self lookup and error texts as get_effectEable, but this stores a value instead of
	/// pushing one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_effectEable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.SoundManager obj = (veltelix.SoundManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effectEable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effectEable on a nil value");
			}
		}

		// Slot 2 is not read here. The new value comes from slot 3 and is converted to bool by
		// GetBoolean.
		obj.effectEable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_musicEable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.SoundManager obj = (veltelix.SoundManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name musicEable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index musicEable on a nil value");
			}
		}

		// As in set_effectEable, the value is taken from slot 3.
		obj.musicEable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

    /************** Begin Static Method **************/

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInstance(IntPtr L)
	{
		// Zero arguments, because GetInstance is static and takes no self.
		LuaScriptMgr.CheckArgsCount(L, 0);
		veltelix.SoundManager o = veltelix.SoundManager.GetInstance();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/************** Begin Instance Method **************/

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// A count of 1 means only self. GetUnityObjectSelf checks slot 1 against the
		// "veltelix.SoundManager" type name before the cast.
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SoundManager obj = (veltelix.SoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SoundManager");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setMusitInfoStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SoundManager obj = (veltelix.SoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SoundManager");
		obj.setMusitInfoStart();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Step(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SoundManager obj = (veltelix.SoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SoundManager");
		obj.Step();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SoundManager obj = (veltelix.SoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SoundManager");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayMusic(IntPtr L)
	{
		// Six slots: self plus the five arguments of PlayMusic.
		LuaScriptMgr.CheckArgsCount(L, 6);
		veltelix.SoundManager obj = (veltelix.SoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SoundManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		UnityEngine.Transform arg2 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.Transform));
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		// The Lua number is cast to int, which truncates toward zero. For example, 2.7 becomes 2
		// and -1.5 becomes -1.
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		obj.PlayMusic(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMusicMute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		veltelix.SoundManager obj = (veltelix.SoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SoundManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// The Lua number is narrowed from double to float before it is passed on.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.SetMusicMute(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PauseMusic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SoundManager obj = (veltelix.SoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SoundManager");
		obj.PauseMusic();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopMusic(IntPtr L)
	{
		// StopMusic has two overloads, so the stack size and argument types choose one instead of
		// a fixed count check.
		int count = LuaDLL.lua_gettop(L);

		// The Action overload is tested first. Any argument that passes this check goes to
		// StopMusic(Action), and the LuaFunction branch below is reached only when this check
		// fails.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(veltelix.SoundManager), typeof(System.Action)))
		{
			veltelix.SoundManager obj = (veltelix.SoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SoundManager");
			System.Action arg0 = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			// A value that is not a Lua function is taken as a .NET object and cast to Action.
			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Action)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				// A Lua function is wrapped in a new anonymous delegate that calls it with no
				// arguments.
				arg0 = delegate() { func.Call();  };
			}

			obj.StopMusic(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(veltelix.SoundManager), typeof(LuaInterface.LuaFunction)))
		{
			veltelix.SoundManager obj = (veltelix.SoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SoundManager");
			// Here the Lua function itself is passed to StopMusic, not a delegate wrapper.
			LuaFunction arg0 = LuaScriptMgr.ToLuaFunction(L, 2);
			obj.StopMusic(arg0);
			return 0;
		}

		// Reached for any stack size other than 2, or when neither type check matches.
		LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.SoundManager.StopMusic");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayEffectNew(IntPtr L)
	{
		// Seven slots: self, name, Transform, number, Lua function, string and int, in that order.
		LuaScriptMgr.CheckArgsCount(L, 7);
		veltelix.SoundManager obj = (veltelix.SoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SoundManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		// Unlike PlayEffect0, the callback in slot 5 is passed on as a LuaFunction, not wrapped in
		// an Action.
		LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 5);
		string arg4 = LuaScriptMgr.GetLuaString(L, 6);
		// Truncated toward zero by the int cast, as in PlayMusic.
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
		obj.PlayEffectNew(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayEffect0(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		veltelix.SoundManager obj = (veltelix.SoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SoundManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		System.Action arg3 = null;
		// Slot 5 may hold either a .NET Action or a Lua function.
		LuaTypes funcType5 = LuaDLL.lua_type(L, 5);

		if (funcType5 != LuaTypes.LUA_TFUNCTION)
		{
			 arg3 = (System.Action)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			// A new delegate is made on every call. Two calls with the same Lua function therefore
			// pass delegates that do not compare equal.
			arg3 = delegate() { func.Call();  };
		}

		obj.PlayEffect0(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.SoundManager obj = (veltelix.SoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SoundManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.StopEffect(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopAllEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.SoundManager obj = (veltelix.SoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SoundManager");
		obj.StopAllEffect();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int hasEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.SoundManager obj = (veltelix.SoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SoundManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The bool result is pushed back, and the method returns 1 to tell Lua it has one result.
		bool o = obj.hasEffect(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int playClickEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.SoundManager obj = (veltelix.SoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SoundManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.playClickEffect(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int playMovie(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.SoundManager obj = (veltelix.SoundManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.SoundManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.playMovie(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isEmulator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Static like GetInstance, so zero arguments and no self.
		bool o = veltelix.SoundManager.isEmulator();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

    /************** Begin Operator Method **************/

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The `as` cast turns any value in slot 1 or 2 that is not a UnityEngine.Object into null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;

		// This uses UnityEngine.Object's == operator. If both slots hold non-Unity values, both
		// casts give null and the result is true.
		bool o = obj1 == obj2;

		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
