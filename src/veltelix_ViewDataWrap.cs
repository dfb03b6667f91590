/*
 * Register installs a Lua library named "veltelix.ViewData" whose method and field entries point
 * at the static callbacks below, so Register must run before Lua code can use the type. Each
 * callback reads its inputs from fixed Lua stack slots, converts them with LuaScriptMgr helpers,
 * calls the matching ViewData member and pushes any result. Field getters and setters find the
 * instance at slot 1, and setters take the new value from slot 3. Method wrappers first check the
 * exact argument count, counting the instance as one argument.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes veltelix.ViewData to Lua. Each static callback returns the number of values it left on
/// the Lua stack as results.
/// </summary>
public class veltelix_ViewDataWrap
{
	public static void Register(IntPtr L)
	{
		// The strings are the names Lua code sees: "New" maps to the constructor wrapper, and
		// "__tostring" is the Lua metamethod that tostring() uses on an instance.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("init", init),
			new LuaMethod("ToString", ToString),
			new LuaMethod("copyTo", copyTo),
			new LuaMethod("Clear", Clear),
			new LuaMethod("ClearCB", ClearCB),
			new LuaMethod("New", _Createveltelix_ViewData),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
		};

		// Each entry pairs a getter with a setter, and a null setter makes the field read-only
		// from Lua, so only openCallback and pushBack can be assigned from scripts.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("name", get_name, null),
			new LuaField("hasScene", get_hasScene, null),
			new LuaField("async", get_async, null),
			new LuaField("openCallback", get_openCallback, set_openCallback),
			new LuaField("cloneEable", get_cloneEable, null),
			new LuaField("closeCurView", get_closeCurView, null),
			new LuaField("openParam", get_openParam, null),
			new LuaField("pushBack", get_pushBack, set_pushBack),
		};

		// Binds the type under its dotted name with the method and field tables built above.
		LuaScriptMgr.RegisterLib(L, "veltelix.ViewData", typeof(veltelix.ViewData), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createveltelix_ViewData(IntPtr L)
	{
		// New takes no arguments at all: a call such as New(1) leaves one value on the stack, so
		// count is 1 and the call raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			veltelix.ViewData obj = new veltelix.ViewData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// In the standard Lua C API, luaL_error raises a Lua error and does not return
			// normally, so the following return only satisfies the C# compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.ViewData.New");
			return 0;
		}
	}

	/// <summary>
	/// Cached Type object that GetClassType hands back to Lua.
	/// </summary>
	static Type classType = typeof(veltelix.ViewData);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		// The same getter pattern repeats below: cast the slot-1 value, and when it is null,
		// report a table at slot 1 as an unknown member and anything else as indexing nil. Because
		// luaL_error does not return, the member access after the check is reached only with a
		// non-null instance.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ViewData obj = (veltelix.ViewData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name name");
			else
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
		}

		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hasScene(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ViewData obj = (veltelix.ViewData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name hasScene");
			else
				LuaDLL.luaL_error(L, "attempt to index hasScene on a nil value");
		}

		LuaScriptMgr.Push(L, obj.hasScene);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_async(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ViewData obj = (veltelix.ViewData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name async");
			else
				LuaDLL.luaL_error(L, "attempt to index async on a nil value");
		}

		LuaScriptMgr.Push(L, obj.async);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_openCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ViewData obj = (veltelix.ViewData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name openCallback");
			else
				LuaDLL.luaL_error(L, "attempt to index openCallback on a nil value");
		}

		LuaScriptMgr.Push(L, obj.openCallback);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cloneEable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ViewData obj = (veltelix.ViewData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name cloneEable");
			else
				LuaDLL.luaL_error(L, "attempt to index cloneEable on a nil value");
		}

		LuaScriptMgr.Push(L, obj.cloneEable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_closeCurView(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ViewData obj = (veltelix.ViewData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name closeCurView");
			else
				LuaDLL.luaL_error(L, "attempt to index closeCurView on a nil value");
		}

		LuaScriptMgr.Push(L, obj.closeCurView);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_openParam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ViewData obj = (veltelix.ViewData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name openParam");
			else
				LuaDLL.luaL_error(L, "attempt to index openParam on a nil value");
		}

		// openParam is typed as object, so PushVarObject picks the Lua form from the runtime value
		// instead of a fixed type.
		LuaScriptMgr.PushVarObject(L, obj.openParam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pushBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ViewData obj = (veltelix.ViewData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name pushBack");
			else
				LuaDLL.luaL_error(L, "attempt to index pushBack on a nil value");
		}

		LuaScriptMgr.Push(L, obj.pushBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_openCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ViewData obj = (veltelix.ViewData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name openCallback");
			else
				LuaDLL.luaL_error(L, "attempt to index openCallback on a nil value");
		}

		// Slot 2 is not read here; the assigned value is taken from slot 3 and must convert to a
		// Lua function.
		obj.openCallback = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pushBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ViewData obj = (veltelix.ViewData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name pushBack");
			else
				LuaDLL.luaL_error(L, "attempt to index pushBack on a nil value");
		}

		// As with openCallback, the value comes from slot 3, converted to a bool by GetBoolean.
		obj.pushBack = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// There is no type check on slot 1 here, and a null result falls back to a fixed label
		// instead of raising an error.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: veltelix.ViewData");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int init(IntPtr L)
	{
		// Eight stack values are required: the instance plus the seven arguments of init, so a
		// colon call obj:init(...) with seven arguments passes this check.
		LuaScriptMgr.CheckArgsCount(L, 8);
		veltelix.ViewData obj = (veltelix.ViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ViewData");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 4);
		LuaInterface.LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 5);
		System.Boolean arg4 = LuaScriptMgr.GetBoolean(L, 6);
		System.Boolean arg5 = LuaScriptMgr.GetBoolean(L, 7);
		// The last argument is read as any Lua value, so it may be a table, number, string or
		// object.
		System.Object arg6 = LuaScriptMgr.GetVarObject(L, 8);
		obj.init(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Only the instance itself may be on the stack, so a call like obj:ToString() passes this
		// check and obj:ToString(1) does not.
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.ViewData obj = (veltelix.ViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ViewData");
		System.String o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int copyTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.ViewData obj = (veltelix.ViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ViewData");
		// The second argument must convert to a ViewData, and whichever instance copyTo returns is
		// pushed back to Lua.
		veltelix.ViewData arg0 = (veltelix.ViewData)LuaScriptMgr.GetNetObject(L, 2, typeof(veltelix.ViewData));
		veltelix.ViewData o = obj.copyTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.ViewData obj = (veltelix.ViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ViewData");
		// Clear and ClearCB below take only the instance and leave nothing on the stack, hence the
		// return of 0.
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearCB(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.ViewData obj = (veltelix.ViewData)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ViewData");
		obj.ClearCB();
		return 0;
	}
}
