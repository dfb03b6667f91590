/*
 * Exposes SessionData to Lua scripts. Register installs a library table named SessionData whose
 * methods and field accessors are static callbacks. Each callback reads its arguments off the Lua
 * stack, calls into a SessionData instance and pushes any result back. Each callback returns how
 * many values it left on the stack: 1 for getters and queries, 0 for setters and void calls.
 * Instance members expect the object at stack index 1, and field setters take the new value from
 * index 3.
 */
using System;
using LuaInterface;

public class SessionDataWrap
{
	/// <summary>
	/// Pushed as-is by GetClassType so scripts can obtain the Type of SessionData, for example to
	/// pass to getData.
	/// </summary>
	private static Type classType = typeof(SessionData);

	public static void Register(IntPtr L)
	{
		// New maps to _CreateSessionData and __tostring maps to Lua_ToString, so tostring(obj) in
		// Lua goes through the object's ToString.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("getData", getData),
			new LuaMethod("init", init),
			new LuaMethod("initMsg", initMsg),
			new LuaMethod("Clear", Clear),
			new LuaMethod("ToString", ToString),
			new LuaMethod("New", _CreateSessionData),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
		};

		// Fields registered with a null setter are read-only from Lua; of these fields only luaObj
		// and receiveData can be assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("NORMAL", get_NORMAL, null),
			new LuaField("EMPTY", get_EMPTY, null),
			new LuaField("luaObj", get_luaObj, set_luaObj),
			new LuaField("serviceId", get_serviceId, null),
			new LuaField("reqId", get_reqId, null),
			new LuaField("state", get_state, null),
			new LuaField("receiveData", get_receiveData, set_receiveData),
			new LuaField("luaReceiveData", get_luaReceiveData, null),
			new LuaField("size", get_size, null),
			new LuaField("luaSessionCallBack", get_luaSessionCallBack, null),
			new LuaField("callBackParam", get_callBackParam, null),
			new LuaField("requestModuleName", get_requestModuleName, null),
			new LuaField("luaErrorcallBack", get_luaErrorcallBack, null),
			new LuaField("isOK", get_isOK, null),
		};

		// Binds regs and fields under the name SessionData for this Lua state, with typeof(object)
		// passed as the base type.
		LuaScriptMgr.RegisterLib(L, "SessionData", typeof(SessionData), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSessionData(IntPtr L)
	{
		// lua_gettop gives the argument count, and New accepts only zero: SessionData.New()
		// returns a fresh object, while SessionData.New(1) raises the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			SessionData obj = new SessionData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SessionData.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NORMAL(IntPtr L)
	{
		LuaScriptMgr.Push(L, SessionData.NORMAL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EMPTY(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, SessionData.EMPTY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaObj(IntPtr L)
	{
		// Index 1 holds the object being indexed. A null result means it is not a SessionData: a
		// plain Lua table gets the unknown-member message and anything else gets the nil-index
		// message. Every getter and setter below repeats this check.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SessionData obj = (SessionData)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaObj");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaObj on a nil value");
			}
		}

		// luaObj is pushed as a Lua table reference, the same kind of value set_luaObj reads.
		LuaScriptMgr.Push(L, obj.luaObj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serviceId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SessionData obj = (SessionData)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name serviceId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index serviceId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.serviceId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_reqId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SessionData obj = (SessionData)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reqId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reqId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.reqId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SessionData obj = (SessionData)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name state");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index state on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.state);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_receiveData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SessionData obj = (SessionData)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name receiveData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index receiveData on a nil value");
			}
		}

		// Byte arrays are pushed with PushArray, as EMPTY is, rather than Push.
		LuaScriptMgr.PushArray(L, obj.receiveData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaReceiveData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SessionData obj = (SessionData)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaReceiveData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaReceiveData on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.luaReceiveData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_size(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SessionData obj = (SessionData)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name size");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index size on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.size);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaSessionCallBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SessionData obj = (SessionData)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaSessionCallBack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaSessionCallBack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.luaSessionCallBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_callBackParam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SessionData obj = (SessionData)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name callBackParam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index callBackParam on a nil value");
			}
		}

		// callBackParam has no fixed type, so PushVarObject picks the Lua form from the value's
		// runtime type, as getData does for its result.
		LuaScriptMgr.PushVarObject(L, obj.callBackParam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_requestModuleName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SessionData obj = (SessionData)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name requestModuleName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index requestModuleName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.requestModuleName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaErrorcallBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SessionData obj = (SessionData)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaErrorcallBack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaErrorcallBack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.luaErrorcallBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isOK(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SessionData obj = (SessionData)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isOK");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isOK on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isOK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_luaObj(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SessionData obj = (SessionData)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaObj");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaObj on a nil value");
			}
		}

		// In an assignment the stack holds the object, the field name and then the value, so the
		// new value is read from index 3 as a Lua table.
		obj.luaObj = LuaScriptMgr.GetLuaTable(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_receiveData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SessionData obj = (SessionData)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name receiveData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index receiveData on a nil value");
			}
		}

		// The value at index 3 is converted to byte[] with GetArrayNumber<byte>, the same
		// conversion initMsg uses for its buffer.
		obj.receiveData = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// Backs __tostring. When index 1 holds no CLR object, for example a plain table, it
		// returns the fixed text instead of calling ToString.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: SessionData");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getData(IntPtr L)
	{
		// The count includes self, so getData takes self plus one argument.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SessionData obj = (SessionData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SessionData");
		// The second argument must be a Type object, for example from GetClassType. The returned
		// value's type varies, which is why PushVarObject is used.
		Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
		object o = obj.getData(arg0);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int init(IntPtr L)
	{
		// Eight stack slots: self plus seven init arguments, in the order table, two unsigned
		// numbers, function, any value, string, function.
		LuaScriptMgr.CheckArgsCount(L, 8);
		SessionData obj = (SessionData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SessionData");
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		// Lua numbers arrive as double and are cast to uint, which drops the fraction, so 7.9
		// becomes 7.
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
		uint arg2 = (uint)LuaScriptMgr.GetNumber(L, 4);
		LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 5);
		object arg4 = LuaScriptMgr.GetVarObject(L, 6);
		string arg5 = LuaScriptMgr.GetLuaString(L, 7);
		LuaFunction arg6 = LuaScriptMgr.GetLuaFunction(L, 8);
		obj.init(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int initMsg(IntPtr L)
	{
		// Expects self, a byte array, an unsigned number and an int; for example, initMsg(buf, 5,
		// 12) passes 5u and 12.
		LuaScriptMgr.CheckArgsCount(L, 4);
		SessionData obj = (SessionData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SessionData");
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.initMsg(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// Clear takes only self.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SessionData obj = (SessionData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SessionData");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Called explicitly as obj:ToString(). By contrast, tostring(obj) goes through
		// Lua_ToString, which tolerates a missing object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SessionData obj = (SessionData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SessionData");
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
