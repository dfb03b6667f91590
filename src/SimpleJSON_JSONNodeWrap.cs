/*
 * Exposes SimpleJSON's JSONNode type to Lua scripts running on the LuaInterface bridge. Register
 * builds two tables and hands both to LuaScriptMgr.RegisterLib under the name SimpleJSON.JSONNode:
 * one maps Lua method names to static callbacks, the other pairs property getters with setters.
 * Each callback reads its arguments from the Lua stack of state L, calls the matching JSONNode
 * member, pushes any result and returns how many values it pushed. Overloaded members pick a
 * branch by argument count and, when counts tie, by CheckTypes tried in a fixed order; an
 * unmatched call raises a Lua error. The only shared state is the cached classType.
 */
using System;
using LuaInterface;
using UnityEngine;
using SimpleJSON;

public class SimpleJSON_JSONNodeWrap
{
	/// <summary>
	/// Cached once, when the class is first used, and pushed unchanged by every GetClassType call.
	/// </summary>
	private static Type classType = typeof(JSONNode);

	public static void Register(IntPtr L)
	{
		// Each entry binds a Lua-visible name to a static callback. "New" reaches the constructor
		// wrapper, and "__tostring" and "__eq" are Lua metamethod names, so Lua's tostring() and
		// == on a node run Lua_ToString and Lua_Eq rather than the ToString and Equals wrappers.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod( "Add", Add ),
			new LuaMethod( "get_Item", get_Item ),
			new LuaMethod( "set_Item", set_Item ),
			new LuaMethod( "Remove", Remove ),
			new LuaMethod( "ToString", ToString ),
			new LuaMethod( "Equals", Equals ),
			new LuaMethod( "GetHashCode", GetHashCode ),
			new LuaMethod( "Parse", Parse ),
			new LuaMethod( "Serialize", Serialize ),
			new LuaMethod( "SaveToStream", SaveToStream ),
			new LuaMethod( "SaveToCompressedStream", SaveToCompressedStream ),
			new LuaMethod( "SaveToCompressedFile", SaveToCompressedFile ),
			new LuaMethod( "SaveToCompressedBase64", SaveToCompressedBase64 ),
			new LuaMethod( "GetValue", GetValue ),
			new LuaMethod( "SetValue", SetValue ),
			new LuaMethod( "SaveToFile", SaveToFile ),
			new LuaMethod( "SaveToBase64", SaveToBase64 ),
			new LuaMethod( "Deserialize", Deserialize ),
			new LuaMethod( "LoadFromCompressedFile", LoadFromCompressedFile ),
			new LuaMethod( "LoadFromCompressedStream", LoadFromCompressedStream ),
			new LuaMethod( "LoadFromCompressedBase64", LoadFromCompressedBase64 ),
			new LuaMethod( "LoadFromStream", LoadFromStream ),
			new LuaMethod( "LoadFromFile", LoadFromFile ),
			new LuaMethod( "LoadFromBase64", LoadFromBase64 ),
			new LuaMethod( "New", _CreateSimpleJSON_JSONNode ),
			new LuaMethod( "GetClassType", GetClassType ),
			new LuaMethod( "__tostring", Lua_ToString ),
			new LuaMethod( "__eq", Lua_Eq ),
		};

		// Each field pairs a getter with a setter callback, and a null setter makes the property
		// read-only from Lua. Here Count, Childs, DeepChilds, AsArray and AsObject cannot be
		// assigned from scripts.
		LuaField[] fields = new LuaField[]
		{
			new LuaField( "Value", get_Value, set_Value ),
			new LuaField( "Count", get_Count, null ),
			new LuaField( "Childs", get_Childs, null ),
			new LuaField( "DeepChilds", get_DeepChilds, null ),
			new LuaField( "AsInt", get_AsInt, set_AsInt ),
			new LuaField( "AsFloat", get_AsFloat, set_AsFloat ),
			new LuaField( "AsDouble", get_AsDouble, set_AsDouble ),
			new LuaField( "AsBool", get_AsBool, set_AsBool ),
			new LuaField( "AsArray", get_AsArray, null ),
			new LuaField( "AsObject", get_AsObject, null ),
		};

		LuaScriptMgr.RegisterLib(L, "SimpleJSON.JSONNode", typeof(JSONNode), regs, fields, typeof(object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method as a callback handed to native code, which
	/// AOT-compiled Mono and IL2CPP builds need. Following Lua's C-function convention, the int
	/// returned is the number of results left on the Lua stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSimpleJSON_JSONNode(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds a node. For example, New(x) gives count 1 and ends
		// in a Lua error.
		if (count == 0)
		{
			JSONNode obj = new JSONNode();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONNode.New");
		}

		// In standard Lua, luaL_error does not return, so this line only gives every C# path a
		// return value.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every property getter follows this pattern. Slot 1 must hold a JSONNode, and when it yields
	/// none the message depends on slot 1's Lua type: a table gives "unknown member name", anything
	/// else gives the nil-value message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The cast is direct, so a non-null object of another type throws InvalidCastException
		// here instead of reaching the null check below.
		JSONNode obj = (JSONNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Value");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Value on a nil value");
			}
		}

		// Scalar results such as this string go through Push, while node and collection results in
		// the getters below go through PushObject.
		LuaScriptMgr.Push(L, obj.Value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONNode obj = (JSONNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Count");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
			}
		}

		// Count is computed by JSONNode itself; the wrapper only pushes the resulting int.
		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Childs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONNode obj = (JSONNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Childs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Childs on a nil value");
			}
		}

		// Childs and DeepChilds are pushed with PushObject, so Lua receives a wrapped .NET object
		// rather than a Lua table.
		LuaScriptMgr.PushObject(L, obj.Childs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeepChilds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONNode obj = (JSONNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeepChilds");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeepChilds on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.DeepChilds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AsInt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONNode obj = (JSONNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AsInt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AsInt on a nil value");
			}
		}

		// Any conversion from the node's contents to int happens inside JSONNode; this getter only
		// forwards the result.
		LuaScriptMgr.Push(L, obj.AsInt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AsFloat(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONNode obj = (JSONNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AsFloat");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AsFloat on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AsFloat);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AsDouble(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONNode obj = (JSONNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AsDouble");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AsDouble on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AsDouble);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AsBool(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONNode obj = (JSONNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AsBool");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AsBool on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AsBool);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AsArray(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONNode obj = (JSONNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AsArray");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AsArray on a nil value");
			}
		}

		// AsArray and AsObject use PushObject like Childs, so scripts get the .NET node object
		// back rather than a copy in Lua form.
		LuaScriptMgr.PushObject(L, obj.AsArray);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AsObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONNode obj = (JSONNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AsObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AsObject on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.AsObject);
		return 1;
	}

	/// <summary>
	/// Setters run the same null check as the getters, then read the new value from slot 3. Slot 2
	/// is never read, so the value must arrive as the third stack entry.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONNode obj = (JSONNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Value");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Value on a nil value");
			}
		}

		obj.Value = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AsInt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONNode obj = (JSONNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AsInt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AsInt on a nil value");
			}
		}

		// The cast truncates toward zero: a Lua 3.9 stores 3, and -2.5 stores -2.
		obj.AsInt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AsFloat(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONNode obj = (JSONNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AsFloat");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AsFloat on a nil value");
			}
		}

		// Narrowing from double to float can lose precision; 0.1 is stored as the nearest float,
		// not the exact double.
		obj.AsFloat = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AsDouble(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONNode obj = (JSONNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AsDouble");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AsDouble on a nil value");
			}
		}

		// No cast is applied, so the full Lua number reaches AsDouble unchanged.
		obj.AsDouble = LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AsBool(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONNode obj = (JSONNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AsBool");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AsBool on a nil value");
			}
		}

		obj.AsBool = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Bound to __tostring. It reads slot 1 without a type check, so any object there is printed
	/// with its own ToString, and an empty slot yields fixed text instead of an error.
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
			LuaScriptMgr.Push(L, "Table: SimpleJSON.JSONNode");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Add(IntPtr L)
	{
		// Overloads are chosen by argument count alone, with no CheckTypes call. Two values append
		// a node; three add a node under the string key in slot 2.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
			// GetNetObject is asked for a JSONNode here, whereas set_Item and Remove read their
			// node arguments with GetLuaObject and a cast.
			JSONNode arg0 = (JSONNode)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONNode));
			obj.Add(arg0);
			return 0;
		}
		else if (count == 3)
		{
			JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			JSONNode arg1 = (JSONNode)LuaScriptMgr.GetNetObject(L, 3, typeof(JSONNode));
			obj.Add(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONNode.Add");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Item(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The string-key branch is tested first, so if an argument passes both type checks, the
		// lookup by key wins over the lookup by index.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONNode), typeof(string)))
		{
			JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			JSONNode o = obj[arg0];
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONNode), typeof(int)))
		{
			JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
			// lua_tonumber followed by the cast truncates, so node[2.9] reads index 2. No shift is
			// applied between Lua's 1-based habit and the index JSONNode receives.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			JSONNode o = obj[arg0];
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONNode.get_Item");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Item(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Like get_Item, the string key is tried before the int index, and in both branches the
		// value in slot 3 must pass as a JSONNode.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONNode), typeof(string), typeof(JSONNode)))
		{
			JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			// The stored value comes from GetLuaObject and is cast to JSONNode after CheckTypes
			// has accepted slot 3.
			JSONNode arg1 = (JSONNode)LuaScriptMgr.GetLuaObject(L, 3);
			obj[arg0] = arg1;
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONNode), typeof(int), typeof(JSONNode)))
		{
			JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			JSONNode arg1 = (JSONNode)LuaScriptMgr.GetLuaObject(L, 3);
			obj[arg0] = arg1;
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONNode.set_Item");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Remove(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Three overloads are tried in order: remove a given child node, then remove by index,
		// then remove by key. Each pushes the node JSONNode.Remove returns.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONNode), typeof(JSONNode)))
		{
			JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
			JSONNode arg0 = (JSONNode)LuaScriptMgr.GetLuaObject(L, 2);
			JSONNode o = obj.Remove(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONNode), typeof(int)))
		{
			JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
			// Same truncation as get_Item: Remove(1.5) removes index 1.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			JSONNode o = obj.Remove(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONNode), typeof(string)))
		{
			JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			JSONNode o = obj.Remove(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONNode.Remove");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// With one argument the plain ToString runs. A second argument is passed as a string to
		// ToString(string).
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
			string o = obj.ToString();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string o = obj.ToString(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONNode.ToString");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Equals(IntPtr L)
	{
		// CheckArgsCount requires exactly two arguments. Both slots are read with GetVarObject,
		// and the "as" cast turns a non-node in slot 1 into null instead of throwing.
		LuaScriptMgr.CheckArgsCount(L, 2);
		JSONNode obj = LuaScriptMgr.GetVarObject(L, 1) as JSONNode;
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		// A null self is equal only to a null argument. For example, Equals(nil, nil) pushes true
		// and Equals(nil, node) pushes false.
		bool o = obj != null ? obj.Equals(arg0) : (arg0 == null);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHashCode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Unlike Equals, this reads self through GetNetObjectSelf, so slot 1 must hold a JSONNode.
		JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
		int o = obj.GetHashCode();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parse(IntPtr L)
	{
		// Parse is static: slot 1 holds the JSON text rather than a node, and the parsed root is
		// pushed back.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		JSONNode o = JSONNode.Parse(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
		// The BinaryWriter must already exist as a .NET object on the Lua side; this wrapper only
		// forwards it to Serialize.
		System.IO.BinaryWriter arg0 = (System.IO.BinaryWriter)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.BinaryWriter));
		obj.Serialize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveToStream(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
		// The stream is supplied by the caller and passed to SaveToStream as it is; this wrapper
		// neither opens nor closes it.
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.SaveToStream(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveToCompressedStream(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.SaveToCompressedStream(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveToCompressedFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
		// Slot 2 is taken as a file path and handed to SaveToCompressedFile as is.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SaveToCompressedFile(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveToCompressedBase64(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
		// The Base64 savers take no argument besides self and push the string that JSONNode
		// returns.
		string o = obj.SaveToCompressedBase64();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetValue(IntPtr L)
	{
		// GetValue takes a string key and pushes the node JSONNode returns for it.
		LuaScriptMgr.CheckArgsCount(L, 2);
		JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		JSONNode o = obj.GetValue(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetValue(IntPtr L)
	{
		// Exactly three arguments: self, then two strings passed in order to JSONNode.SetValue.
		// The node it returns is pushed back to Lua.
		LuaScriptMgr.CheckArgsCount(L, 3);
		JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		JSONNode o = obj.SetValue(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveToFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Slot 2 is taken as a file path and handed to SaveToFile; any file-system error comes
		// from JSONNode.SaveToFile itself.
		obj.SaveToFile(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveToBase64(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONNode obj = (JSONNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONNode");
		string o = obj.SaveToBase64();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Deserialize is static and reverses Serialize: slot 1 holds a BinaryReader, not a node.
		System.IO.BinaryReader arg0 = (System.IO.BinaryReader)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.BinaryReader));
		JSONNode o = JSONNode.Deserialize(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadFromCompressedFile(IntPtr L)
	{
		// Each Load* callback below is static. Slot 1 holds a path, a stream or a Base64 string,
		// and the loaded root node is pushed as the single result.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		JSONNode o = JSONNode.LoadFromCompressedFile(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadFromCompressedStream(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The stream comes from the caller, and its position when read is left as the caller set
		// it.
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		JSONNode o = JSONNode.LoadFromCompressedStream(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadFromCompressedBase64(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		JSONNode o = JSONNode.LoadFromCompressedBase64(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadFromStream(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		JSONNode o = JSONNode.LoadFromStream(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadFromFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		JSONNode o = JSONNode.LoadFromFile(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadFromBase64(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		JSONNode o = JSONNode.LoadFromBase64(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		JSONNode obj = LuaScriptMgr.GetLuaObject(L, 1) as JSONNode;
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		// The comparison result is pushed as a Lua boolean, so script-side == on two nodes returns
		// this value.
		bool o = obj == arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
