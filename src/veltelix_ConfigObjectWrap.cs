/*
 * Exposes veltelix.ConfigObject to Lua. Register hands the method and field tables to
 * LuaScriptMgr.RegisterLib, and from then on Lua calls land in the static callbacks below. Each
 * instance callback takes its receiver from stack slot 1, converts the remaining slots to C#
 * values, calls the matching ConfigObject member and pushes its result. Fixed-arity callbacks
 * check the argument count first; branching ones fall through to luaL_error when no branch
 * matches. List results stay C# objects, so Lua can pass them back into later calls.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using veltelix;


/// <summary>
/// Binds veltelix.ConfigObject to Lua under the name "veltelix.ConfigObject". Every callback
/// returns the number of values it pushed; overloads are chosen from the argument count and, where
/// counts coincide, from argument types.
/// </summary>
public class veltelix_ConfigObjectWrap
{
	public static void Register(IntPtr L)
	{
		// The strings are the names Lua scripts call, so changing one changes the script-side API
		// even if the C# callback stays the same.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("initConfig", initConfig),
			new LuaMethod("getRows", getRows),
			new LuaMethod("getRow", getRow),
			new LuaMethod("getRowBetween", getRowBetween),
			new LuaMethod("getFieldValue", getFieldValue),
			new LuaMethod("sort", sort),
			new LuaMethod("GetRange", GetRange),
			new LuaMethod("Count", Count),
			new LuaMethod("frist", frist),
			new LuaMethod("last", last),
			new LuaMethod("toString", toString),
			new LuaMethod("New", _Createveltelix_ConfigObject),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every setter is null, so all three fields are read-only from Lua; newLine and split are
		// static, while configList needs an instance.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("newLine", get_newLine, null),
			new LuaField("split", get_split, null),
			new LuaField("configList", get_configList, null),
		};

		// Registers the methods and getters under the dotted library name, with System.Object
		// given as the base type.
		LuaScriptMgr.RegisterLib(L, "veltelix.ConfigObject", typeof(veltelix.ConfigObject), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createveltelix_ConfigObject(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the argument-free constructor is bound, so any call to New with arguments, such as
		// New(1), ends in the error below.
		if (count == 0)
		{
			veltelix.ConfigObject obj = new veltelix.ConfigObject();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error and does not return normally; the following return only
		// satisfies C#'s rule that every path returns a value.
		LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.ConfigObject.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type cached in classType rather than calling typeof on each call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_newLine(IntPtr L)
	{
		// newLine is static, so no receiver is read from the stack.
		LuaScriptMgr.Push(L, veltelix.ConfigObject.newLine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_split(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.ConfigObject.split);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_configList(IntPtr L)
	{
		// For a property read, slot 1 holds the object being indexed; obj is null when that slot
		// resolves to no object, for example nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ConfigObject obj = (veltelix.ConfigObject)o;

		if (obj == null)
		{
			// The Lua type of slot 1 only chooses which error message is raised.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name configList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index configList on a nil value");
			}
		}

		// Reached only with a non-null obj, because both error branches above do not return.
		LuaScriptMgr.PushObject(L, obj.configList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int initConfig(IntPtr L)
	{
		// Six slots: the receiver plus five arguments.
		LuaScriptMgr.CheckArgsCount(L, 6);
		veltelix.ConfigObject obj = (veltelix.ConfigObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ConfigObject");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// The character arrives as a number and is cast to char, so 44 becomes ',' and 44.9 is
		// truncated to 44 first.
		char arg2 = (char)LuaScriptMgr.GetNumber(L, 4);
		char arg3 = (char)LuaScriptMgr.GetNumber(L, 5);
		string arg4 = LuaScriptMgr.GetLuaString(L, 6);
		veltelix.ConfigObject o = obj.initConfig(arg0, arg1, arg2, arg3, arg4);
		// The returned ConfigObject is pushed as an object, so Lua can keep calling methods on the
		// result.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getRows(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		veltelix.ConfigObject obj = (veltelix.ConfigObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ConfigObject");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		List<string[]> o = obj.getRows(arg0, arg1);
		// The List is pushed as a C# object, not converted to a Lua table, so it can be passed
		// straight back to getRow, getFieldValue, sort or toString.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getRow(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Two slots are the receiver and one string; four slots add a second string and a List.
		if (count == 2)
		{
			veltelix.ConfigObject obj = (veltelix.ConfigObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ConfigObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string[] o = obj.getRow(arg0);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 4)
		{
			veltelix.ConfigObject obj = (veltelix.ConfigObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ConfigObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			// Slot 4 must hold a C# List<string[]>, such as one returned by getRows or GetRange; a
			// plain Lua table does not fit this type.
			List<string[]> arg2 = (List<string[]>)LuaScriptMgr.GetNetObject(L, 4, typeof(List<string[]>));
			string[] o = obj.getRow(arg0, arg1, arg2);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.ConfigObject.getRow");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getRowBetween(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		veltelix.ConfigObject obj = (veltelix.ConfigObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ConfigObject");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// The cast to int truncates toward zero, so 2.7 becomes 2.
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		string[] o = obj.getRowBetween(arg0, arg1, arg2);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getFieldValue(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The two three-slot overloads differ only in the type of slot 3. The string[] test runs
		// first, so an array takes this branch and a string takes the next one.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(veltelix.ConfigObject), typeof(string), typeof(string[])))
		{
			veltelix.ConfigObject obj = (veltelix.ConfigObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ConfigObject");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			string[] arg1 = LuaScriptMgr.GetArrayString(L, 3);
			string o = obj.getFieldValue(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(veltelix.ConfigObject), typeof(string), typeof(string)))
		{
			veltelix.ConfigObject obj = (veltelix.ConfigObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ConfigObject");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			string o = obj.getFieldValue(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			veltelix.ConfigObject obj = (veltelix.ConfigObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ConfigObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			Dictionary<string,string> arg1 = (Dictionary<string,string>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<string,string>));
			List<string[]> arg2 = (List<string[]>)LuaScriptMgr.GetNetObject(L, 4, typeof(List<string[]>));
			string o = obj.getFieldValue(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5)
		{
			veltelix.ConfigObject obj = (veltelix.ConfigObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ConfigObject");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			string arg2 = LuaScriptMgr.GetLuaString(L, 4);
			List<string[]> arg3 = (List<string[]>)LuaScriptMgr.GetNetObject(L, 5, typeof(List<string[]>));
			string o = obj.getFieldValue(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.ConfigObject.getFieldValue");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int sort(IntPtr L)
	{
		// Five slots: the receiver, a string, a boolean, a number and a List.
		LuaScriptMgr.CheckArgsCount(L, 5);
		veltelix.ConfigObject obj = (veltelix.ConfigObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ConfigObject");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// A fractional number is truncated, for example 3.9 becomes 3.
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		List<string[]> arg3 = (List<string[]>)LuaScriptMgr.GetNetObject(L, 5, typeof(List<string[]>));
		bool o = obj.sort(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		veltelix.ConfigObject obj = (veltelix.ConfigObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ConfigObject");
		// Both bounds are truncated to int before they reach ConfigObject.GetRange.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		List<string[]> o = obj.GetRange(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Count(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.ConfigObject obj = (veltelix.ConfigObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ConfigObject");
		int o = obj.Count();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int frist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.ConfigObject obj = (veltelix.ConfigObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ConfigObject");
		string[] o = obj.frist();
		// Unlike the List results, string[] results are pushed with PushArray rather than as a C#
		// object.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int last(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.ConfigObject obj = (veltelix.ConfigObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ConfigObject");
		string[] o = obj.last();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int toString(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Both overloads take two slots, so the type of slot 2 decides. The List<string[]> test
		// runs before the string[] test.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(veltelix.ConfigObject), typeof(List<string[]>)))
		{
			veltelix.ConfigObject obj = (veltelix.ConfigObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ConfigObject");
			// Slot 2 is read as a raw object and cast, since CheckTypes has already matched it to
			// List<string[]>.
			List<string[]> arg0 = (List<string[]>)LuaScriptMgr.GetLuaObject(L, 2);
			string o = obj.toString(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(veltelix.ConfigObject), typeof(string[])))
		{
			veltelix.ConfigObject obj = (veltelix.ConfigObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ConfigObject");
			string[] arg0 = LuaScriptMgr.GetArrayString(L, 2);
			string o = obj.toString(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.ConfigObject.toString");
		return 0;
	}

	/// <summary>
	/// Set when the type is initialized, before any callback runs, so GetClassType always has a
	/// value to push.
	/// </summary>
	static Type classType = typeof(veltelix.ConfigObject);
}
