/*
 * Exposes Spine.AnimationState to Lua scripts through static callbacks that LuaScriptMgr registers
 * under the name "Spine.AnimationState". Register must run before any script uses the type. It
 * binds each Lua-visible method name and property to a callback. Every callback reads its receiver
 * from Lua stack slot 1 and its arguments from the slots after it, then calls the matching
 * AnimationState member. It pushes any result back and returns the number of values pushed,
 * following the Lua C function convention. The callbacks share no state apart from the cached
 * classType.
 */
using System;
using LuaInterface;

public class Spine_AnimationStateWrap
{
	public Spine_AnimationStateWrap()
	{
	}

	/// <summary>
	/// Cached Type handed back to scripts by GetClassType, so no lookup happens on each call.
	/// </summary>
	private static Type classType = typeof(Spine.AnimationState);

	/// <summary>
	/// Builds the name-to-callback tables and hands them to LuaScriptMgr.RegisterLib, which binds
	/// them to the given Lua state. A method left out of regs cannot be called from Lua.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Update", Update),
            new LuaMethod("Apply", Apply),
            new LuaMethod("ClearTracks", ClearTracks),
            new LuaMethod("ClearTrack", ClearTrack),
            new LuaMethod("SetAnimation", SetAnimation),
            new LuaMethod("AddAnimation", AddAnimation),
            new LuaMethod("GetCurrent", GetCurrent),
            new LuaMethod("ToString", ToString),
            new LuaMethod("New", _CreateSpine_AnimationState),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__tostring", Lua_ToString),
        };

		// Data has a getter and a null setter, so scripts can read it but not assign it. TimeScale
		// has both accessors.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Data", get_Data, null),
            new LuaField("TimeScale", get_TimeScale, set_TimeScale),
        };

        // The last argument passes System.Object as the parent type registered for this lib.
        LuaScriptMgr.RegisterLib(L, "Spine.AnimationState", typeof(Spine.AnimationState), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Lua-side constructor, called as Spine.AnimationState.New(data). It accepts exactly one
	/// argument, read as an AnimationStateData, and pushes the new state. Any other argument count
	/// raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSpine_AnimationState(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			Spine.AnimationStateData arg0 = (Spine.AnimationStateData)LuaScriptMgr.GetNetObject(L, 1, typeof(Spine.AnimationStateData));
			Spine.AnimationState obj = new Spine.AnimationState(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Spine.AnimationState.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    /// <summary>
    /// Property getter. A null receiver raises a Lua error whose text depends on what sat in slot
    /// 1. A table there gets "unknown member name", and anything else, such as nil, gets the
    /// nil-index message.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Data(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.AnimationState obj = (Spine.AnimationState)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Data");
			else
				LuaDLL.luaL_error(L, "attempt to index Data on a nil value");
		}

        LuaScriptMgr.PushObject(L, obj.Data);
        return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TimeScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.AnimationState obj = (Spine.AnimationState)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TimeScale");
			else
				LuaDLL.luaL_error(L, "attempt to index TimeScale on a nil value");
		}

        LuaScriptMgr.Push(L, obj.TimeScale);
        return 1;
	}

    /// <summary>
    /// Property setter. Slot 1 holds the object and the new value is read from slot 3. Slot 2 is
    /// not read here. The Lua number is narrowed to float before assignment.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TimeScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Spine.AnimationState obj = (Spine.AnimationState)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TimeScale");
			else
				LuaDLL.luaL_error(L, "attempt to index TimeScale on a nil value");
		}

        obj.TimeScale = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Bound to the __tostring metamethod. When no .NET object is found at slot 1, it returns a
	/// fixed label instead of calling ToString on null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: Spine.AnimationState");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		// Expects exactly two stack values, the receiver and the elapsed time, which is narrowed
		// to float.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Spine.AnimationState obj = (Spine.AnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.AnimationState");
		System.Single arg0 = (System.Single)LuaScriptMgr.GetNumber(L, 2);
		obj.Update(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Apply(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Spine.AnimationState obj = (Spine.AnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.AnimationState");
		// The skeleton comes from slot 2 and is typed through GetNetObject as Spine.Skeleton.
		Spine.Skeleton arg0 = (Spine.Skeleton)LuaScriptMgr.GetNetObject(L, 2, typeof(Spine.Skeleton));
		obj.Apply(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearTracks(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Spine.AnimationState obj = (Spine.AnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.AnimationState");
		obj.ClearTracks();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearTrack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Spine.AnimationState obj = (Spine.AnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.AnimationState");
		// The Lua number is cast to Int32, which drops any fraction, so 1.7 selects track 1.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.ClearTrack(arg0);
		return 0;
	}

	/// <summary>
	/// Two Lua-visible overloads share this callback and are told apart by the type in slot 3. A
	/// Spine.Animation object is checked first, then a string animation name. For example,
	/// state:SetAnimation(0, "run", true) gives a count of 4 and fails the first check, so it takes
	/// the string branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAnimation(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(Spine.AnimationState), typeof(System.Int32), typeof(Spine.Animation), typeof(System.Boolean)))
		{
			Spine.AnimationState obj = (Spine.AnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.AnimationState");
			System.Int32 arg0 = (System.Int32)LuaDLL.lua_tonumber(L, 2);
			Spine.Animation arg1 = (Spine.Animation)LuaScriptMgr.GetLuaObject(L, 3);
			System.Boolean arg2 = LuaDLL.lua_toboolean(L, 4);
			Spine.TrackEntry o = obj.SetAnimation(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(Spine.AnimationState), typeof(System.Int32), typeof(System.String), typeof(System.Boolean)))
		{
			// Same call as above, but the animation is named by string rather than passed as an
			// object.
			Spine.AnimationState obj = (Spine.AnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.AnimationState");
			System.Int32 arg0 = (System.Int32)LuaDLL.lua_tonumber(L, 2);
			System.String arg1 = LuaScriptMgr.GetString(L, 3);
			System.Boolean arg2 = LuaDLL.lua_toboolean(L, 4);
			Spine.TrackEntry o = obj.SetAnimation(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		// Reached when the count is not 4 or neither type pattern matched.
		LuaDLL.luaL_error(L, "invalid arguments to method: Spine.AnimationState.SetAnimation");
		return 0;
	}

	/// <summary>
	/// Same dispatch as SetAnimation, with a fifth float argument in slot 5 passed as the delay.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAnimation(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(Spine.AnimationState), typeof(System.Int32), typeof(Spine.Animation), typeof(System.Boolean), typeof(System.Single)))
		{
			Spine.AnimationState obj = (Spine.AnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.AnimationState");
			System.Int32 arg0 = (System.Int32)LuaDLL.lua_tonumber(L, 2);
			Spine.Animation arg1 = (Spine.Animation)LuaScriptMgr.GetLuaObject(L, 3);
			System.Boolean arg2 = LuaDLL.lua_toboolean(L, 4);
			System.Single arg3 = (System.Single)LuaDLL.lua_tonumber(L, 5);
			Spine.TrackEntry o = obj.AddAnimation(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(Spine.AnimationState), typeof(System.Int32), typeof(System.String), typeof(System.Boolean), typeof(System.Single)))
		{
			Spine.AnimationState obj = (Spine.AnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.AnimationState");
			System.Int32 arg0 = (System.Int32)LuaDLL.lua_tonumber(L, 2);
			System.String arg1 = LuaScriptMgr.GetString(L, 3);
			System.Boolean arg2 = LuaDLL.lua_toboolean(L, 4);
			System.Single arg3 = (System.Single)LuaDLL.lua_tonumber(L, 5);
			Spine.TrackEntry o = obj.AddAnimation(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Spine.AnimationState.AddAnimation");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrent(IntPtr L)
	{
		// The returned TrackEntry is pushed even if it is null, so scripts can test the result for
		// an empty track.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Spine.AnimationState obj = (Spine.AnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.AnimationState");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		Spine.TrackEntry o = obj.GetCurrent(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Method-call form of ToString. Unlike Lua_ToString, it requires a valid receiver.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Spine.AnimationState obj = (Spine.AnimationState)LuaScriptMgr.GetNetObjectSelf(L, 1, "Spine.AnimationState");
		System.String o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
