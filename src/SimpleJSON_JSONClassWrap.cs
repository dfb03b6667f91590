/*
 * Makes SimpleJSON.JSONClass usable from Lua via LuaInterface: Register installs static callbacks
 * plus getters for Count and Childs under "SimpleJSON.JSONClass", naming JSONNode as the base
 * type. Each callback takes the object from stack slot 1, converts the later slots, invokes the
 * JSONClass member and returns the number of values it pushed. Overloads are resolved first by
 * lua_gettop and then by CheckTypes, in branch order. Numeric keys are tested before string keys
 * in the indexers, and Remove also accepts a string key.
 */
using LuaInterface;

public class SimpleJSON_JSONClassWrap
{
	public SimpleJSON_JSONClassWrap() { }
	
	/// <summary>
	/// The Type pushed by GetClassType, evaluated once at class initialisation.
	/// </summary>
	private static System.Type classType = typeof(SimpleJSON.JSONClass);
	
	public static void Register(System.IntPtr L)
	{
		// Lua names mapped to callbacks; "__tostring" and "__eq" are the metamethods behind
		// tostring() and ==, and "New" builds an instance.
		LuaMethod[] _regs = {
			new LuaMethod("get_Item", get_Item),
			new LuaMethod("set_Item", set_Item),
			new LuaMethod("Add", Add),
			new LuaMethod("Remove", Remove),
			new LuaMethod("GetEnumerator", GetEnumerator),
			new LuaMethod("ToString", ToString),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("New", _CreateSimpleJSON_JSONClass),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
			new LuaMethod("__eq", Lua_Eq),
		};
		
		// Read-only from this registration: each field gets a getter and a null setter.
		LuaField[] _fields = {
			new LuaField("Count", get_Count, null),
			new LuaField("Childs", get_Childs, null),
		};
		
		LuaScriptMgr.RegisterLib(L, "SimpleJSON.JSONClass", typeof(SimpleJSON.JSONClass), _regs, _fields, typeof(SimpleJSON.JSONNode));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSimpleJSON_JSONClass(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// Any argument makes New fail; New() pushes a freshly constructed JSONClass.
		if (count == 0)
		{
			SimpleJSON.JSONClass obj = new SimpleJSON.JSONClass();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONClass.New");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Count(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SimpleJSON.JSONClass obj = (SimpleJSON.JSONClass)o;
		
		// When slot 1 does not resolve to an object, the message depends on its Lua type: a table
		// is treated as a missing member, anything else as indexing nil.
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
		
		// Reaching this line requires obj to be non-null, since luaL_error above raises a Lua
		// error.
		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Childs(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SimpleJSON.JSONClass obj = (SimpleJSON.JSONClass)o;
		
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
		
		LuaScriptMgr.PushObject(L, obj.Childs);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			// Fixed text keeps __tostring producing a string when there is no object in slot 1.
			LuaScriptMgr.Push(L, "Table: SimpleJSON.JSONClass");
		}
		
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Item(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// The int branch comes first here, unlike the array binding, so a key that passes both
		// CheckTypes tests goes to the int indexer.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SimpleJSON.JSONClass), typeof(int)))
		{
			SimpleJSON.JSONClass obj = (SimpleJSON.JSONClass)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONClass");
			// Truncates toward zero: obj[3.9] reads position 3.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			SimpleJSON.JSONNode o = obj[arg0];
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SimpleJSON.JSONClass), typeof(string)))
		{
			SimpleJSON.JSONClass obj = (SimpleJSON.JSONClass)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONClass");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			SimpleJSON.JSONNode o = obj[arg0];
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONClass.get_Item");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Item(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// Same order as get_Item: numeric key first, then string key, with the node taken from
		// slot 3 and no values pushed.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(SimpleJSON.JSONClass), typeof(int), typeof(SimpleJSON.JSONNode)))
		{
			SimpleJSON.JSONClass obj = (SimpleJSON.JSONClass)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONClass");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			SimpleJSON.JSONNode arg1 = (SimpleJSON.JSONNode)LuaScriptMgr.GetLuaObject(L, 3);
			obj[arg0] = arg1;
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(SimpleJSON.JSONClass), typeof(string), typeof(SimpleJSON.JSONNode)))
		{
			SimpleJSON.JSONClass obj = (SimpleJSON.JSONClass)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONClass");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			SimpleJSON.JSONNode arg1 = (SimpleJSON.JSONNode)LuaScriptMgr.GetLuaObject(L, 3);
			obj[arg0] = arg1;
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONClass.set_Item");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Add(System.IntPtr L)
	{
		// Exactly three arguments: the object, the key string and the JSONNode handed to
		// JSONClass.Add.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SimpleJSON.JSONClass obj = (SimpleJSON.JSONClass)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONClass");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		SimpleJSON.JSONNode arg1 = (SimpleJSON.JSONNode)LuaScriptMgr.GetNetObject(L, 3, typeof(SimpleJSON.JSONNode));
		obj.Add(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Remove(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// Three forms are tried in order: remove a given node, remove by numeric position, or
		// remove by string key. Each pushes the node that Remove returns.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SimpleJSON.JSONClass), typeof(SimpleJSON.JSONNode)))
		{
			SimpleJSON.JSONClass obj = (SimpleJSON.JSONClass)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONClass");
			SimpleJSON.JSONNode arg0 = (SimpleJSON.JSONNode)LuaScriptMgr.GetLuaObject(L, 2);
			SimpleJSON.JSONNode o = obj.Remove(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SimpleJSON.JSONClass), typeof(int)))
		{
			SimpleJSON.JSONClass obj = (SimpleJSON.JSONClass)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONClass");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			SimpleJSON.JSONNode o = obj.Remove(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SimpleJSON.JSONClass), typeof(string)))
		{
			SimpleJSON.JSONClass obj = (SimpleJSON.JSONClass)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONClass");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			SimpleJSON.JSONNode o = obj.Remove(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONClass.Remove");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEnumerator(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleJSON.JSONClass obj = (SimpleJSON.JSONClass)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONClass");
		// Pushes the IEnumerator object, so a script steps through it rather than through a Lua
		// iterator function.
		System.Collections.IEnumerator o = obj.GetEnumerator();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// The argument count picks the overload: self alone calls ToString(), self plus a string
		// calls ToString(string).
		if (count == 1)
		{
			SimpleJSON.JSONClass obj = (SimpleJSON.JSONClass)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONClass");
			string o = obj.ToString();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			SimpleJSON.JSONClass obj = (SimpleJSON.JSONClass)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONClass");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string o = obj.ToString(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONClass.ToString");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Serialize(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleJSON.JSONClass obj = (SimpleJSON.JSONClass)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONClass");
		// The writer comes from slot 2 as a .NET BinaryWriter; the callback returns no values.
		System.IO.BinaryWriter arg0 = (System.IO.BinaryWriter)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.BinaryWriter));
		obj.Serialize(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// A slot 1 value that is not a JSONNode becomes null, and the comparison uses whatever ==
		// C# resolves for a JSONNode and an object.
		SimpleJSON.JSONNode obj1 = LuaScriptMgr.GetLuaObject(L, 1) as SimpleJSON.JSONNode;
		object obj2 = LuaScriptMgr.GetVarObject(L, 2);
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
