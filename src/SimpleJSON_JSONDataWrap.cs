/*
 * Exposes SimpleJSON's JSONData class to Lua scripts. Register builds a method table and a field
 * table and registers them under "SimpleJSON.JSONData", with JSONNode as the base type. Each
 * callback reads its arguments from the Lua stack, calls the matching JSONData member and pushes
 * any result back. The return value is the number of results left on the stack.
 */
using System;
using System.IO;
using LuaInterface;
using SimpleJSON;

public class SimpleJSON_JSONDataWrap
{
	public SimpleJSON_JSONDataWrap()
	{
	}

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ToString", new LuaCSFunction(SimpleJSON_JSONDataWrap.ToString)),
			new LuaMethod("Serialize", new LuaCSFunction(SimpleJSON_JSONDataWrap.Serialize)),
			new LuaMethod("New", new LuaCSFunction(SimpleJSON_JSONDataWrap._CreateSimpleJSON_JSONData)),
			new LuaMethod("GetClassType", new LuaCSFunction(SimpleJSON_JSONDataWrap.GetClassType)),
			new LuaMethod("__tostring", new LuaCSFunction(SimpleJSON_JSONDataWrap.Lua_ToString)),
			new LuaMethod("__eq", new LuaCSFunction(SimpleJSON_JSONDataWrap.Lua_Eq))
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Value", new LuaCSFunction(SimpleJSON_JSONDataWrap.get_Value), new LuaCSFunction(SimpleJSON_JSONDataWrap.set_Value))
		};
		// Passing typeof(JSONNode) makes JSONNode the base type in this registration.
		LuaScriptMgr.RegisterLib(L, "SimpleJSON.JSONData", typeof(JSONData), regs, fields, typeof(JSONNode));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSimpleJSON_JSONData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// The numeric check runs before the string check, so an argument that passes the double
		// check gets the numeric constructor.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(double)))
		{
			double d = LuaScriptMgr.GetNumber(L, 1);
			JSONData o = new JSONData(d);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
		{
			string aData = LuaScriptMgr.GetString(L, 1);
			JSONData o = new JSONData(aData);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Any other argument count or type, including zero arguments, ends here with a Lua error.
		LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONData.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, SimpleJSON_JSONDataWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Value(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		JSONData jsondata = (JSONData)luaObject;
		// A null result here covers both a Lua table at slot 1 and a non-object value, and the two
		// cases get different error messages.
		if (jsondata == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Value");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Value on a nil value");
			}
		}
		LuaScriptMgr.Push(L, jsondata.Value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Value(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		JSONData jsondata = (JSONData)luaObject;
		if (jsondata == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Value");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Value on a nil value");
			}
		}
		// The new value is read from stack slot 3, and slot 2 is not read by this setter.
		jsondata.Value = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// The __tostring metamethod falls back to a fixed label when slot 1 holds no wrapped
		// object.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject != null)
		{
			LuaScriptMgr.Push(L, luaObject.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: SimpleJSON.JSONData");
		}
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// One argument calls the parameterless ToString, and a second argument is read as the
		// prefix for ToString(aPrefix).
		if (count == 1)
		{
			JSONData jsondata = (JSONData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONData");
			string o = jsondata.ToString();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		if (count == 2)
		{
			JSONData jsondata = (JSONData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONData");
			string aPrefix = LuaScriptMgr.GetLuaString(L, 2);
			string o = jsondata.ToString(aPrefix);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONData.ToString");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Serialize(IntPtr L)
	{
		// Exactly two arguments are required: the JSONData object and a BinaryWriter that receives
		// the serialized data.
		LuaScriptMgr.CheckArgsCount(L, 2);
		JSONData jsondata = (JSONData)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONData");
		BinaryWriter aWriter = (BinaryWriter)LuaScriptMgr.GetNetObject(L, 2, typeof(BinaryWriter));
		jsondata.Serialize(aWriter);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// If slot 1 is not a JSONNode, the as cast yields null and that null is compared with the
		// second value.
		JSONNode jsonnode = LuaScriptMgr.GetLuaObject(L, 1) as JSONNode;
		object varObject = LuaScriptMgr.GetVarObject(L, 2);
		bool o = jsonnode == varObject;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returned by GetClassType so that Lua can obtain the JSONData type.
	/// </summary>
	private static Type classType = typeof(JSONData);
}
