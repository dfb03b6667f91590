/*
 * Exposes SimpleJSON.JSONArray to Lua through LuaInterface: Register publishes a table of static
 * callbacks and two getter fields under the name "SimpleJSON.JSONArray", with JSONNode as the base
 * type. Each callback reads the array from slot 1 of the Lua stack of state L and its arguments
 * from the later slots. It calls the matching JSONArray member, pushes any result and returns how
 * many values it pushed. Overloads are picked by the count from lua_gettop and then by CheckTypes
 * on each slot, in source order; calls that fit no branch end in luaL_error.
 */
using LuaInterface;

public class SimpleJSON_JSONArrayWrap
{
	public SimpleJSON_JSONArrayWrap() { }
	
	/// <summary>
	/// Computed once when the class is initialised and pushed unchanged by GetClassType.
	/// </summary>
	private static System.Type classType = typeof(SimpleJSON.JSONArray);
	
	public static void Register(System.IntPtr L)
	{
		// "New" is the constructor; "__tostring" and "__eq" are the Lua metamethod names consulted
		// by tostring() and the == operator.
		LuaMethod[] _regs = {
			new LuaMethod("get_Item", get_Item),
			new LuaMethod("set_Item", set_Item),
			new LuaMethod("getList", getList),
			new LuaMethod("Add", Add),
			new LuaMethod("Remove", Remove),
			new LuaMethod("GetEnumerator", GetEnumerator),
			new LuaMethod("ToString", ToString),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("New", _CreateSimpleJSON_JSONArray),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
			new LuaMethod("__eq", Lua_Eq),
		};
		
		// Both fields pass null as the setter, so only reads of Count and Childs are wired up
		// here.
		LuaField[] _fields = {
			new LuaField("Count", get_Count, null),
			new LuaField("Childs", get_Childs, null),
		};
		
		LuaScriptMgr.RegisterLib(L, "SimpleJSON.JSONArray", typeof(SimpleJSON.JSONArray), _regs, _fields, typeof(SimpleJSON.JSONNode));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSimpleJSON_JSONArray(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// Only the argument-less form exists: New() pushes a newly constructed array, and New with
		// any argument raises a Lua error.
		if (count == 0)
		{
			SimpleJSON.JSONArray obj = new SimpleJSON.JSONArray();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// luaL_error raises a Lua error, so the script sees an error rather than a nil result.
		LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONArray.New");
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
		SimpleJSON.JSONArray obj = (SimpleJSON.JSONArray)o;
		
		// A null receiver is reported by the Lua type of slot 1: a table gets "unknown member name
		// Count", and any other value is reported as indexing a nil value.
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
		
		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Childs(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SimpleJSON.JSONArray obj = (SimpleJSON.JSONArray)o;
		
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
			// Fallback when slot 1 does not resolve to an object, so __tostring still produces a
			// string.
			LuaScriptMgr.Push(L, "Table: SimpleJSON.JSONArray");
		}
		
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Item(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// String keys are tested before numbers; the first branch whose CheckTypes passes decides
		// which JSONArray indexer runs.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SimpleJSON.JSONArray), typeof(string)))
		{
			SimpleJSON.JSONArray obj = (SimpleJSON.JSONArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONArray");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			SimpleJSON.JSONNode o = obj[arg0];
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SimpleJSON.JSONArray), typeof(int)))
		{
			SimpleJSON.JSONArray obj = (SimpleJSON.JSONArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONArray");
			// The cast truncates the Lua number toward zero, so arr[2.7] reads index 2 and
			// arr[-0.5] reads index 0.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			SimpleJSON.JSONNode o = obj[arg0];
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONArray.get_Item");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Item(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// Same branch order as get_Item, with the node to store in slot 3; nothing is pushed, so 0
		// results are returned.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(SimpleJSON.JSONArray), typeof(string), typeof(SimpleJSON.JSONNode)))
		{
			SimpleJSON.JSONArray obj = (SimpleJSON.JSONArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONArray");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			SimpleJSON.JSONNode arg1 = (SimpleJSON.JSONNode)LuaScriptMgr.GetLuaObject(L, 3);
			obj[arg0] = arg1;
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(SimpleJSON.JSONArray), typeof(int), typeof(SimpleJSON.JSONNode)))
		{
			SimpleJSON.JSONArray obj = (SimpleJSON.JSONArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONArray");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			SimpleJSON.JSONNode arg1 = (SimpleJSON.JSONNode)LuaScriptMgr.GetLuaObject(L, 3);
			obj[arg0] = arg1;
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONArray.set_Item");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getList(System.IntPtr L)
	{
		// Takes exactly one argument, the array, and hands the returned JSONNode array to
		// PushArray.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleJSON.JSONArray obj = (SimpleJSON.JSONArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONArray");
		SimpleJSON.JSONNode[] o = obj.getList();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Add(System.IntPtr L)
	{
		// Requires exactly three arguments: the array, a string key and the node passed to
		// JSONArray.Add.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SimpleJSON.JSONArray obj = (SimpleJSON.JSONArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONArray");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		SimpleJSON.JSONNode arg1 = (SimpleJSON.JSONNode)LuaScriptMgr.GetNetObject(L, 3, typeof(SimpleJSON.JSONNode));
		obj.Add(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Remove(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// A node argument is checked first and removes that node; otherwise a number removes by
		// index, truncated as in get_Item. Both push the node that Remove returns.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SimpleJSON.JSONArray), typeof(SimpleJSON.JSONNode)))
		{
			SimpleJSON.JSONArray obj = (SimpleJSON.JSONArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONArray");
			SimpleJSON.JSONNode arg0 = (SimpleJSON.JSONNode)LuaScriptMgr.GetLuaObject(L, 2);
			SimpleJSON.JSONNode o = obj.Remove(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SimpleJSON.JSONArray), typeof(int)))
		{
			SimpleJSON.JSONArray obj = (SimpleJSON.JSONArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONArray");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			SimpleJSON.JSONNode o = obj.Remove(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONArray.Remove");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEnumerator(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SimpleJSON.JSONArray obj = (SimpleJSON.JSONArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONArray");
		// The IEnumerator object itself is pushed, not a Lua iterator function.
		System.Collections.IEnumerator o = obj.GetEnumerator();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// One argument calls the parameterless ToString; two pass the Lua string in slot 2 to
		// ToString(string); any other count errors.
		if (count == 1)
		{
			SimpleJSON.JSONArray obj = (SimpleJSON.JSONArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONArray");
			string o = obj.ToString();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			SimpleJSON.JSONArray obj = (SimpleJSON.JSONArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONArray");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string o = obj.ToString(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: SimpleJSON.JSONArray.ToString");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Serialize(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SimpleJSON.JSONArray obj = (SimpleJSON.JSONArray)LuaScriptMgr.GetNetObjectSelf(L, 1, "SimpleJSON.JSONArray");
		// Slot 2 must hold a .NET BinaryWriter; Serialize writes into it and nothing is pushed
		// back.
		System.IO.BinaryWriter arg0 = (System.IO.BinaryWriter)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.BinaryWriter));
		obj.Serialize(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Because of "as", a non-node in slot 1 becomes null instead of throwing. The == then has
		// a JSONNode on the left and an object on the right, so the result follows whichever
		// equality C# resolves for those static types.
		SimpleJSON.JSONNode obj1 = LuaScriptMgr.GetLuaObject(L, 1) as SimpleJSON.JSONNode;
		object obj2 = LuaScriptMgr.GetVarObject(L, 2);
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
