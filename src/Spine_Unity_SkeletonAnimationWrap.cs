/*
 * Exposes the Unity component Spine.Unity.SkeletonAnimation to Lua and registers it with
 * SkeletonRenderer as its parent type. Register must run before scripts use the type. It binds
 * static factory helpers, instance methods, an equality metamethod and five properties. Instances
 * are resolved through the Unity-object lookups (GetUnityObjectSelf, GetUnityObject) rather than
 * the plain .NET ones. Each callback reads slot 1 as the receiver, except the static factories,
 * whose first slot is an ordinary argument. Scripts cannot construct the component directly; they
 * obtain one through AddToGameObject or NewSkeletonAnimationGameObject.
 */
using System;
using LuaInterface;

public class Spine_Unity_SkeletonAnimationWrap
{
	public Spine_Unity_SkeletonAnimationWrap()
	{
	}

	/// <summary>
	/// Cached Type returned by GetClassType.
	/// </summary>
	private static Type classType = typeof(Spine.Unity.SkeletonAnimation);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
            new LuaMethod("AddToGameObject", AddToGameObject),
            new LuaMethod("NewSkeletonAnimationGameObject", NewSkeletonAnimationGameObject),
            new LuaMethod("Initialize", Initialize),
            new LuaMethod("Update", Update),
            new LuaMethod("New", _CreateSpine_Unity_SkeletonAnimation),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

		// Skeleton has a null setter and is read-only from Lua. The other four properties are
		// read-write. The lowercase names (state, loop, timeScale) are bound exactly as written,
		// so scripts must use that casing.
		LuaField[] fields = new LuaField[]
		{
            new LuaField("state", get_state, set_state),
            new LuaField("loop", get_loop, set_loop),
            new LuaField("timeScale", get_timeScale, set_timeScale),
            new LuaField("Skeleton", get_Skeleton, null),
            new LuaField("AnimationName", get_AnimationName, set_AnimationName),
        };

        // Passing SkeletonRenderer as the parent type registers this lib as deriving from it.
        LuaScriptMgr.RegisterLib(L, "Spine.Unity.SkeletonAnimation", typeof(Spine.Unity.SkeletonAnimation), regs, fields, typeof(Spine.Unity.SkeletonRenderer));
	}

	/// <summary>
	/// New always raises a Lua error, because the component has to be created through the factory
	/// methods.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSpine_Unity_SkeletonAnimation(IntPtr L)
	{
		LuaDLL.luaL_error(L, "Spine.Unity.SkeletonAnimation class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    /// <summary>
    /// Getters and setters below share one guard. A null receiver raises an error, with "unknown
    /// member name" when slot 1 is a table and a nil-index message otherwise.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.Unity.SkeletonAnimation obj = (Spine.Unity.SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name state");
			else
				LuaDLL.luaL_error(L, "attempt to index state on a nil value");
		}

        // Pushes the component's AnimationState, so scripts can chain into the AnimationState
        // bindings.
        LuaScriptMgr.PushObject(L, obj.state);
        return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.Unity.SkeletonAnimation obj = (Spine.Unity.SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name loop");
			else
				LuaDLL.luaL_error(L, "attempt to index loop on a nil value");
		}

        LuaScriptMgr.Push(L, obj.loop);
        return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_timeScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.Unity.SkeletonAnimation obj = (Spine.Unity.SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name timeScale");
			else
				LuaDLL.luaL_error(L, "attempt to index timeScale on a nil value");
		}

        LuaScriptMgr.Push(L, obj.timeScale);
        return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Skeleton(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.Unity.SkeletonAnimation obj = (Spine.Unity.SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Skeleton");
			else
				LuaDLL.luaL_error(L, "attempt to index Skeleton on a nil value");
		}

        LuaScriptMgr.PushObject(L, obj.Skeleton);
        return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AnimationName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.Unity.SkeletonAnimation obj = (Spine.Unity.SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AnimationName");
			else
				LuaDLL.luaL_error(L, "attempt to index AnimationName on a nil value");
		}

        LuaScriptMgr.Push(L, obj.AnimationName);
        return 1;
	}

    /// <summary>
    /// The setter reads the new value from slot 3, which is cast to Spine.AnimationState through
    /// GetNetObject. Slot 2 is not read.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.Unity.SkeletonAnimation obj = (Spine.Unity.SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name state");
			else
				LuaDLL.luaL_error(L, "attempt to index state on a nil value");
		}

        obj.state = (Spine.AnimationState)LuaScriptMgr.GetNetObject(L, 3, typeof(Spine.AnimationState));
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_loop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.Unity.SkeletonAnimation obj = (Spine.Unity.SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name loop");
			else
				LuaDLL.luaL_error(L, "attempt to index loop on a nil value");
		}

        // Slot 3 is read with GetBoolean and assigned to loop.
        obj.loop = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_timeScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.Unity.SkeletonAnimation obj = (Spine.Unity.SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name timeScale");
			else
				LuaDLL.luaL_error(L, "attempt to index timeScale on a nil value");
		}

        // The Lua number is narrowed to float before it is stored.
        obj.timeScale = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

    /// <summary>
    /// Slot 3 is read as a string and assigned to AnimationName.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AnimationName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.Unity.SkeletonAnimation obj = (Spine.Unity.SkeletonAnimation)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AnimationName");
			else
				LuaDLL.luaL_error(L, "attempt to index AnimationName on a nil value");
		}

        obj.AnimationName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Static helper with no receiver. Slot 1 is the target GameObject and slot 2 the
	/// SkeletonDataAsset, both fetched as Unity objects. The component returned by the static call
	/// is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddToGameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		Spine.Unity.SkeletonDataAsset arg1 = (Spine.Unity.SkeletonDataAsset)LuaScriptMgr.GetUnityObject(L, 2, typeof(Spine.Unity.SkeletonDataAsset));
		Spine.Unity.SkeletonAnimation o = Spine.Unity.SkeletonAnimation.AddToGameObject(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static helper taking only the data asset, passed on to the static
	/// NewSkeletonAnimationGameObject. Its return value is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewSkeletonAnimationGameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Spine.Unity.SkeletonDataAsset arg0 = (Spine.Unity.SkeletonDataAsset)LuaScriptMgr.GetUnityObject(L, 1, typeof(Spine.Unity.SkeletonDataAsset));
		Spine.Unity.SkeletonAnimation o = Spine.Unity.SkeletonAnimation.NewSkeletonAnimationGameObject(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Requires the receiver plus one boolean, which is forwarded to Initialize.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Initialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Spine.Unity.SkeletonAnimation obj = (Spine.Unity.SkeletonAnimation)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Spine.Unity.SkeletonAnimation");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Initialize(arg0);
		return 0;
	}

	/// <summary>
	/// Dispatches on argument count alone, with no type check. One value calls the parameterless
	/// Update, and two pass slot 2 as a float delta. For example, anim:Update(0.016) gives a count
	/// of 2. Any other count raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			Spine.Unity.SkeletonAnimation obj = (Spine.Unity.SkeletonAnimation)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Spine.Unity.SkeletonAnimation");
			obj.Update();
			return 0;
		}
		else if (count == 2)
		{
			Spine.Unity.SkeletonAnimation obj = (Spine.Unity.SkeletonAnimation)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Spine.Unity.SkeletonAnimation");
			System.Single arg0 = (System.Single)LuaScriptMgr.GetNumber(L, 2);
			obj.Update(arg0);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Spine.Unity.SkeletonAnimation.Update");
		return 0;
	}

	/// <summary>
	/// Bound to __eq. Both operands are cast with "as" to UnityEngine.Object, so a value of another
	/// type becomes null. They are then compared with Unity's overloaded ==.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's == also reports a destroyed object as equal to null, so such an object compares
		// equal to a non-Unity operand.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
