/*
 * Exposes GameFramework.LuaBehaviour to Lua scripts. Register fills a method table and a field
 * table with C# callbacks and passes both to LuaScriptMgr.RegisterLib, together with the class
 * type and the View type. Each callback reads its arguments from the Lua stack L, converts them,
 * calls the matching member of the instance, pushes any result back, and returns how many values
 * it pushed. Field accessors take the instance from stack slot 1. Methods fetch it through
 * GetUnityObjectSelf, so scripts call them with colon syntax. Scripts on a given state can reach
 * these callbacks only after Register has run on it.
 */
using System;
using LuaInterface;

public class GameFramework_LuaBehaviourWrap
{
	public static void Register(IntPtr L)
	{
		// The names in this table are the keys Lua sees on the class; "__eq" is Lua's equality
		// metamethod, so == between two wrapped values runs Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("GetGameObject", GetGameObject),
			new LuaMethod("AddClick", AddClick),
			new LuaMethod("ClearClick", ClearClick),
			new LuaMethod("CallMethod", CallMethod),
			new LuaMethod("New", _CreateGameFramework_LuaBehaviour),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter with a setter, so reading or assigning that name from Lua runs
		// the matching callback below.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("isGlobal", get_isGlobal, set_isGlobal),
			new LuaField("luaEventAccepterName", get_luaEventAccepterName, set_luaEventAccepterName),
			new LuaField("awakeFunc", get_awakeFunc, set_awakeFunc),
			new LuaField("startFunc", get_startFunc, set_startFunc),
			new LuaField("destroyFunc", get_destroyFunc, set_destroyFunc),
			new LuaField("sourceLuaObj", get_sourceLuaObj, set_sourceLuaObj),
		};

		// Registers everything under the Lua name GameFramework.LuaBehaviour; typeof(View) is
		// handed over as the final argument alongside the exposed type.
		LuaScriptMgr.RegisterLib(L, "GameFramework.LuaBehaviour", typeof(GameFramework.LuaBehaviour), regs, fields, typeof(View));
	}

	/// <summary>
	/// Bound to "New", so calling GameFramework.LuaBehaviour.New from Lua always raises a Lua
	/// error; scripts cannot construct instances through this wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameFramework_LuaBehaviour(IntPtr L)
	{
		LuaDLL.luaL_error(L, "GameFramework.LuaBehaviour class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Cached Type that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(GameFramework.LuaBehaviour);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for isGlobal, with the instance at stack slot 1. A null instance is reported in one
	/// of two ways: a plain Lua table at slot 1 gives "unknown member name", and anything else is
	/// treated as indexing nil. Returns 1 for the single pushed value. Every getter below follows
	/// these same steps for its own field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isGlobal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast: null stays null, but a non-null object of another type throws
		// InvalidCastException.
		GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)o;

		// luaL_error raises a Lua error instead of returning normally, so the push below expects
		// obj to be non-null.
		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isGlobal");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isGlobal on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isGlobal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaEventAccepterName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaEventAccepterName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaEventAccepterName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.luaEventAccepterName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_awakeFunc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name awakeFunc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index awakeFunc on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.awakeFunc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_startFunc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name startFunc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index startFunc on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.startFunc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_destroyFunc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name destroyFunc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index destroyFunc on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.destroyFunc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sourceLuaObj(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sourceLuaObj");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sourceLuaObj on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.sourceLuaObj);
		return 1;
	}

	/// <summary>
	/// Setter for isGlobal. A Lua assignment passes the table, the key and the value, so slot 2
	/// holds the field name and the new value is read from slot 3. Nothing is pushed, so it returns
	/// 0. The null handling is the same as in the getters, and each setter below repeats it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isGlobal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isGlobal");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isGlobal on a nil value");
			}
		}

		obj.isGlobal = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_luaEventAccepterName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaEventAccepterName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaEventAccepterName on a nil value");
			}
		}

		obj.luaEventAccepterName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_awakeFunc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name awakeFunc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index awakeFunc on a nil value");
			}
		}

		// Stores a LuaFunction reference to the value at slot 3; the startFunc and destroyFunc
		// setters do the same for their fields.
		obj.awakeFunc = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_startFunc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name startFunc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index startFunc on a nil value");
			}
		}

		obj.startFunc = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_destroyFunc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name destroyFunc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index destroyFunc on a nil value");
			}
		}

		obj.destroyFunc = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sourceLuaObj(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)o;

		if (obj == null)
		{
			LuaTypes lt = LuaDLL.lua_type(L, 1);

			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sourceLuaObj");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sourceLuaObj on a nil value");
			}
		}

		// Unlike the function-valued fields, sourceLuaObj receives a LuaTable read from slot 3.
		obj.sourceLuaObj = LuaScriptMgr.GetLuaTable(L, 3);
		return 0;
	}

	/// <summary>
	/// Requires exactly three stack values, counting self: for example behaviour:OnInit(bundle,
	/// "name") passes the instance, an AssetBundle and a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameFramework.LuaBehaviour");
		UnityEngine.AssetBundle arg0 = (UnityEngine.AssetBundle)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.AssetBundle));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.OnInit(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Passes the string at slot 2 to the instance's GetGameObject and pushes the returned
	/// GameObject as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameFramework.LuaBehaviour");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.GameObject o = obj.GetGameObject(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Chooses an overload by the stack count, which includes self. behaviour:AddClick(go, fn)
	/// gives 3 and calls AddClick(GameObject, LuaFunction). behaviour:AddClick(tbl, go, fn) gives 4
	/// and passes the table first. Any other count raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddClick(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameFramework.LuaBehaviour");
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
			obj.AddClick(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameFramework.LuaBehaviour");
			LuaInterface.LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 4);
			obj.AddClick(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: GameFramework.LuaBehaviour.AddClick");
			return 0;
		}
	}

	/// <summary>
	/// Takes only the instance itself; any extra argument fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameFramework.LuaBehaviour");
		obj.ClearClick();
		return 0;
	}

	/// <summary>
	/// Forwards a method name plus a variable number of extra arguments. For
	/// behaviour:CallMethod("Foo", a, b) the stack top is 4, so GetParamsObject reads count - 2 = 2
	/// values starting at slot 3. The returned object array is pushed as one Lua value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CallMethod(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		GameFramework.LuaBehaviour obj = (GameFramework.LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameFramework.LuaBehaviour");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		object[] objs1 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		object[] o = obj.CallMethod(arg0, objs1);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Both operands are converted with "as", so any value that is not a UnityEngine.Object becomes
	/// null. The comparison then uses UnityEngine.Object's == operator, under which a destroyed
	/// object compares equal to null. When neither operand is a UnityEngine.Object, both sides are
	/// null and the result is true.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;

		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
