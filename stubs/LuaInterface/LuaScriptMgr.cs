// Replacement for the uLua runtime (LuaInterface), outside code that cannot be had here: the
// LuaScriptMgr that owns the Lua state, registers the generated wraps as nested global tables and
// moves values between C# and Lua, on KeraLua's native Lua 5.4. Written from the wraps' calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using LuaInterface;

public class LuaScriptMgr
{
	/// <summary>Class tables, instance metatables and the error bridge, in Lua.</summary>
	const string Prelude = @"
local ERR, gc, defeq, deftostring = ...
local rawequal, rawget, rawset, error, tostring = rawequal, rawget, rawset, error, tostring
local classes = {}
local cache = setmetatable({}, {__mode = 'v'})

local function check(first, ...)
	if rawequal(first, ERR) then error((...), 2) end
	return first, ...
end

local function wrap(cf)
	return function(...) return check(cf(...)) end
end

local function find(chain, what, key)
	for i = 1, #chain do
		local c = classes[chain[i]]
		if c then
			local v = rawget(c[what], key)
			if v ~= nil then return v end
		end
	end
end

local function index(chain)
	return function(obj, key)
		local m = find(chain, 'methods', key)
		if m ~= nil then return m end
		local g = find(chain, 'get', key)
		if g then return g(obj, key) end
	end
end

local function newindex(chain, static)
	return function(obj, key, value)
		local s = find(chain, 'set', key)
		if s then return s(obj, key, value) end
		if static and not find(chain, 'get', key) then return rawset(obj, key, value) end
		error(""field or property '"" .. tostring(key) .. ""' does not exist or is read-only"", 2)
	end
end

local function path(name)
	local t = _G
	for part in name:gmatch('[^%.]+') do
		local n = rawget(t, part)
		if n == nil then n = {} rawset(t, part, n) end
		t = n
	end
	return t
end

local api = {cache = cache, wrap = wrap}

function api.lib(name, methods)
	local t = path(name)
	for k, f in pairs(methods) do rawset(t, k, wrap(f)) end
end

function api.class(name, key, chain, methods, get, set)
	local t = path(name)
	local c = {methods = t, get = {}, set = {}, meta = {}}
	classes[key] = c
	for k, f in pairs(methods) do
		if k:sub(1, 2) == '__' then c.meta[k] = wrap(f) else rawset(t, k, wrap(f)) end
	end
	for k, f in pairs(get) do c.get[k] = wrap(f) end
	for k, f in pairs(set) do c.set[k] = wrap(f) end
	setmetatable(t, {__index = index(chain), __newindex = newindex(chain, true), __tostring = c.meta.__tostring, __eq = c.meta.__eq})
end

-- A global by dotted name, looked up as scripts would (through metatables); nil when a part is missing.
function api.find(name)
	local t = _G
	for part in name:gmatch('[^%.]+') do
		if type(t) ~= 'table' then return nil end
		t = t[part]
	end
	return t
end

function api.meta(name, chain)
	return {__name = name, __index = index(chain), __newindex = newindex(chain, false), __gc = gc,
		__eq = find(chain, 'meta', '__eq') or defeq, __tostring = find(chain, 'meta', '__tostring') or deftostring}
end

return api
";

	const int Magic = 0x4C554131;

	public static LuaScriptMgr Instance { get; private set; }

	static readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
	static readonly KeraLua.LuaFunction dispatch = Dispatch;
	static readonly LuaCSFunction gcFunction = CollectObject;
	static readonly LuaCSFunction eqFunction = DefaultEq;
	static readonly LuaCSFunction toStringFunction = DefaultToString;
	static readonly LuaCSFunction searcherFunction = Searcher;

	internal readonly Lua lua;
	internal bool closed;
	readonly int errRef, apiRef, cacheRef, tracebackRef;
	readonly List<object> objects = new List<object>();
	readonly Dictionary<object, int> ids = new Dictionary<object, int>(new SameObject());
	readonly Stack<int> freeIds = new Stack<int>();
	readonly List<int> collected = new List<int>();
	readonly Dictionary<Type, int> metas = new Dictionary<Type, int>();
	readonly Dictionary<Type, string> classes = new Dictionary<Type, string>();

	/// <summary>Reads a script's bytes by module name, for require and DoFile.</summary>
	public Func<string, byte[]> Loader { get; set; }

	public LuaScriptMgr()
	{
		Instance = this;
		lua = new Lua();
		lua.Encoding = Encoding.UTF8;
		lua.NewTable();
		errRef = lua.Ref(LuaRegistry.Index);
		lua.GetGlobal("debug");
		lua.GetField(-1, "traceback");
		tracebackRef = lua.Ref(LuaRegistry.Index);
		lua.Pop(1);

		if (lua.LoadString(Prelude, "=LuaScriptMgr") != LuaStatus.OK)
			throw new LuaException(lua.ToString(-1, false));
		lua.RawGetInteger(LuaRegistry.Index, errRef);
		PushFunction(lua, gcFunction);
		PushFunction(lua, eqFunction);
		PushFunction(lua, toStringFunction);
		if (lua.PCall(4, 1, 0) != LuaStatus.OK)
			throw new LuaException(lua.ToString(-1, false));
		lua.GetField(-1, "cache");
		cacheRef = lua.Ref(LuaRegistry.Index);
		apiRef = lua.Ref(LuaRegistry.Index);

		// require looks here after package.preload, through Loader.
		lua.GetGlobal("package");
		lua.GetField(-1, "searchers");
		CallApi("wrap", l => PushFunction(l, searcherFunction));
		// Lua 5.4 keeps its own file searcher, which reads package.path, in slot 2 of
		// package.searchers. This line puts the Loader searcher there instead, so require no
		// longer looks in package.path. Modules still come from package.preload first, then from
		// Loader, then from the C searchers in slots 3 and 4, as in stock Lua.
		lua.RawSetInteger(-2, 2);
		lua.Pop(2);
	}

	public IntPtr L
	{
		get { return lua.Handle; }
	}

	/// <summary>Runs the script that Loader gives for the name, as require would.</summary>
	public object[] DoFile(string name)
	{
		byte[] bytes = Loader == null ? null : Loader(name);
		if (bytes == null)
			throw new LuaException("cannot open " + name);
		return Run(bytes, name);
	}

	public object[] DoString(string chunk)
	{
		return Run(Encoding.UTF8.GetBytes(chunk), "chunk");
	}

	object[] Run(byte[] bytes, string name)
	{
		if (lua.LoadBuffer(bytes, "@" + name) != LuaStatus.OK)
		{
			string msg = lua.ToString(-1, false);
			lua.Pop(1);
			throw new LuaException(msg);
		}
		LuaInterface.LuaFunction chunk = new LuaInterface.LuaFunction(this, lua, -1);
		lua.Pop(1);
		return chunk.Call();
	}

	/// <summary>Finds a global function by a dotted name such as "GameManager.login".</summary>
	public LuaInterface.LuaFunction GetLuaFunction(string name)
	{
		if (closed)
			return null;
		int top = lua.GetTop();
		CallApi("find", l => l.PushString(name));
		LuaInterface.LuaFunction f = lua.Type(-1) == LuaType.Function ? new LuaInterface.LuaFunction(this, lua, -1) : null;
		lua.SetTop(top);
		return f;
	}

	public void Destroy()
	{
		if (Instance == this)
			Instance = null;
		closed = true;
		lua.Close();
	}

	internal void PushTraceback(Lua l)
	{
		l.RawGetInteger(LuaRegistry.Index, tracebackRef);
	}

	void CallApi(string name, Action<Lua> pushArgs)
	{
		int top = lua.GetTop();
		lua.RawGetInteger(LuaRegistry.Index, apiRef);
		lua.GetField(-1, name);
		lua.Remove(-2);
		pushArgs(lua);
		if (lua.PCall(lua.GetTop() - top - 1, 1, 0) != LuaStatus.OK)
			throw new LuaException(lua.ToString(-1, false));
	}

	static void PushFunction(Lua l, LuaCSFunction f)
	{
		int i = functions.IndexOf(f);
		if (i < 0)
		{
			i = functions.Count;
			functions.Add(f);
		}
		l.PushInteger(i);
		l.PushCClosure(dispatch, 1);
	}

	static int Dispatch(IntPtr L)
	{
		Lua l = Lua.FromIntPtr(L);
		LuaCSFunction f = functions[(int)l.ToInteger(Lua.UpValueIndex(1))];
		string error;
		try
		{
			return f(L);
		}
		catch (LuaException e)
		{
			error = e.Message;
		}
		catch (Exception e)
		{
			Console.Error.WriteLine(e);
			error = e.GetType().Name + ": " + e.Message;
		}
		l.RawGetInteger(LuaRegistry.Index, Instance.errRef);
		l.PushString(error);
		return 2;
	}

	static int Searcher(IntPtr L)
	{
		Lua l = Lua.FromIntPtr(L);
		string name = l.ToString(1, false);
		byte[] bytes = Instance.Loader == null ? null : Instance.Loader(name);
		if (bytes == null)
		{
			l.PushString("\n\tno script '" + name + "'");
			return 1;
		}
		if (l.LoadBuffer(bytes, "@" + name) != LuaStatus.OK)
			throw new LuaException(l.ToString(-1, false));
		l.PushString(name);
		return 2;
	}

	static void PushTable<T>(Lua l, IEnumerable<T> items, Func<T, string> key, Func<T, LuaCSFunction> value)
	{
		l.NewTable();
		foreach (T item in items)
			if (value(item) != null)
			{
				PushFunction(l, value(item));
				l.SetField(-2, key(item));
			}
	}

	static string ClassKey(Type t)
	{
		return t.FullName ?? t.Name;
	}

	/// <summary>
	/// Publishes the methods under the (dotted) global name and binds instances of t to the class,
	/// with lookups that miss falling through to the registered bases of baseType.
	/// </summary>
	public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
	{
		LuaScriptMgr mgr = Instance;
		mgr.classes[t] = libName;
		mgr.metas.Clear();
		mgr.CallApi("class", l =>
		{
			l.PushString(libName);
			l.PushString(ClassKey(t));
			l.NewTable();
			int n = 1;
			l.PushString(ClassKey(t));
			l.RawSetInteger(-2, n++);
			for (Type b = baseType; b != null; b = b.BaseType)
			{
				l.PushString(ClassKey(b));
				l.RawSetInteger(-2, n++);
			}
			PushTable(l, regs, m => m.name, m => m.func);
			PushTable(l, fields, f => f.name, f => f.getter);
			PushTable(l, fields, f => f.name, f => f.setter);
		});
		mgr.lua.Pop(1);
	}

	/// <summary>Publishes plain functions under the global name; they take no self argument.</summary>
	public static void RegisterLib(IntPtr L, string libName, LuaMethod[] regs)
	{
		Instance.CallApi("lib", l =>
		{
			l.PushString(libName);
			PushTable(l, regs, m => m.name, m => m.func);
		});
		Instance.lua.Pop(1);
	}

	/// <summary>The metatable for objects of type t: the nearest registered class in its bases.</summary>
	int MetaFor(Type t)
	{
		int r;
		if (metas.TryGetValue(t, out r))
			return r;
		List<Type> chain = new List<Type>();
		for (Type b = t; b != null; b = b.BaseType)
			chain.Add(b);
		chain.AddRange(t.GetInterfaces());
		string name = t.Name;
		foreach (Type b in chain)
			if (classes.ContainsKey(b))
			{
				name = classes[b];
				break;
			}
		CallApi("meta", l =>
		{
			l.PushString(name);
			l.NewTable();
			for (int i = 0; i < chain.Count; i++)
			{
				l.PushString(ClassKey(chain[i]));
				l.RawSetInteger(-2, i + 1);
			}
		});
		lua.PushString("__veltelix");
		lua.PushBoolean(true);
		lua.RawSet(-3);
		r = lua.Ref(LuaRegistry.Index);
		metas[t] = r;
		return r;
	}

	static int CollectObject(IntPtr L)
	{
		Lua l = Lua.FromIntPtr(L);
		LuaScriptMgr mgr = Instance;
		IntPtr p = l.ToUserData(1);
		if (mgr != null && p != IntPtr.Zero && Marshal.ReadInt32(p) == Magic)
			mgr.collected.Add(Marshal.ReadInt32(p, 4));
		return 0;
	}

	/// <summary>Frees the ids whose userdata was collected and not pushed again since.</summary>
	void FreeCollected()
	{
		if (collected.Count == 0)
			return;
		int[] done = collected.ToArray();
		collected.Clear();
		lua.RawGetInteger(LuaRegistry.Index, cacheRef);
		foreach (int id in done)
		{
			if (lua.RawGetInteger(-1, id) == LuaType.Nil && objects[id] != null)
			{
				ids.Remove(objects[id]);
				objects[id] = null;
				freeIds.Push(id);
			}
			lua.Pop(1);
		}
		lua.Pop(1);
	}

	static int DefaultEq(IntPtr L)
	{
		object a = GetLuaObject(L, 1), b = GetLuaObject(L, 2);
		Lua.FromIntPtr(L).PushBoolean(a == null ? b == null : a.Equals(b));
		return 1;
	}

	static int DefaultToString(IntPtr L)
	{
		object o = GetLuaObject(L, 1);
		Lua.FromIntPtr(L).PushString(o == null ? "null" : o.ToString());
		return 1;
	}

	class SameObject : IEqualityComparer<object>
	{
		bool IEqualityComparer<object>.Equals(object a, object b)
		{
			return ReferenceEquals(a, b);
		}

		public int GetHashCode(object o)
		{
			return RuntimeHelpers.GetHashCode(o);
		}
	}

	static Lua State(IntPtr L)
	{
		return Lua.FromIntPtr(L);
	}

	static string TypeName(Lua l, int idx)
	{
		return l.TypeName(l.Type(idx));
	}

	static LuaException ArgError(Lua l, int idx, string expected)
	{
		return new LuaException("bad argument #" + idx + " (" + expected + " expected, got " + TypeName(l, idx) + ")");
	}

	// ---------------------------------------------------------------- pushing values

	public static void PushObject(IntPtr L, object o)
	{
		Lua l = State(L);
		if (o == null)
		{
			l.PushNil();
			return;
		}
		LuaScriptMgr mgr = Instance;
		mgr.FreeCollected();
		l.RawGetInteger(LuaRegistry.Index, mgr.cacheRef);
		int id;
		if (mgr.ids.TryGetValue(o, out id))
		{
			if (l.RawGetInteger(-1, id) != LuaType.Nil)
			{
				l.Remove(-2);
				return;
			}
			l.Pop(1);
		}
		else
		{
			id = mgr.freeIds.Count > 0 ? mgr.freeIds.Pop() : mgr.objects.Count;
			if (id == mgr.objects.Count)
				mgr.objects.Add(o);
			else
				mgr.objects[id] = o;
			mgr.ids[o] = id;
		}
		int meta = mgr.MetaFor(o.GetType());
		IntPtr p = l.NewUserData(8);
		Marshal.WriteInt32(p, Magic);
		Marshal.WriteInt32(p, 4, id);
		l.RawGetInteger(LuaRegistry.Index, meta);
		l.SetMetaTable(-2);
		l.PushCopy(-1);
		l.RawSetInteger(-3, id);
		l.Remove(-2);
	}

	/// <summary>Picks the Lua representation from the runtime type of the value.</summary>
	public static void PushVarObject(IntPtr L, object o)
	{
		Lua l = State(L);
		if (o == null)
			l.PushNil();
		else if (o is string)
			l.PushString((string)o);
		else if (o is bool)
			l.PushBoolean((bool)o);
		else if (o is Enum)
			PushObject(L, o);
		else if (o is double || o is float || o is decimal)
			Push(L, Convert.ToDouble(o));
		else if (o is IConvertible && o.GetType().IsPrimitive)
			l.PushInteger(Convert.ToInt64(o));
		else if (o is LuaRef)
			((LuaRef)o).Push(l);
		else if (o is LuaStringBuffer)
			Push(L, (LuaStringBuffer)o);
		else if (o is UnityEngine.Object)
			Push(L, (UnityEngine.Object)o);
		else
			PushObject(L, o);
	}

	public static void Push(IntPtr L, object o)
	{
		PushVarObject(L, o);
	}

	public static void Push(IntPtr L, string s)
	{
		if (s == null)
			State(L).PushNil();
		else
			State(L).PushString(s);
	}

	public static void Push(IntPtr L, bool b)
	{
		State(L).PushBoolean(b);
	}

	public static void Push(IntPtr L, int n)
	{
		State(L).PushInteger(n);
	}

	public static void Push(IntPtr L, uint n)
	{
		State(L).PushInteger(n);
	}

	public static void Push(IntPtr L, long n)
	{
		State(L).PushInteger(n);
	}

	/// <summary>Whole numbers go to Lua as integers, as Lua 5.1 scripts print them.</summary>
	public static void Push(IntPtr L, double d)
	{
		if (d == Math.Floor(d) && Math.Abs(d) < 9007199254740992.0)
			State(L).PushInteger((long)d);
		else
			State(L).PushNumber(d);
	}

	public static void Push(IntPtr L, Type t)
	{
		PushObject(L, t);
	}

	public static void Push(IntPtr L, Delegate d)
	{
		PushObject(L, d);
	}

	public static void Push(IntPtr L, Enum e)
	{
		PushObject(L, e);
	}

	public static void Push(IntPtr L, IEnumerator e)
	{
		PushObject(L, e);
	}

	/// <summary>A destroyed object reaches Lua as nil.</summary>
	public static void Push(IntPtr L, UnityEngine.Object o)
	{
		if (o == null)
			State(L).PushNil();
		else
			PushObject(L, o);
	}

	public static void Push(IntPtr L, LuaInterface.LuaFunction f)
	{
		if (f == null)
			State(L).PushNil();
		else
			f.Push(State(L));
	}

	public static void Push(IntPtr L, LuaTable t)
	{
		if (t == null)
			State(L).PushNil();
		else
			t.Push(State(L));
	}

	public static void Push(IntPtr L, LuaStringBuffer sb)
	{
		if (sb == null || sb.buffer == null)
			State(L).PushNil();
		else
			State(L).PushBuffer(sb.buffer);
	}

	/// <summary>Pushed as a new Lua array (1-based) of the elements.</summary>
	public static void PushArray(IntPtr L, Array a)
	{
		Lua l = State(L);
		if (a == null)
		{
			l.PushNil();
			return;
		}
		l.CreateTable(a.Length, 0);
		for (int i = 0; i < a.Length; i++)
		{
			PushVarObject(L, a.GetValue(i));
			l.RawSetInteger(-2, i + 1);
		}
	}

	// ---------------------------------------------------------------- reading values

	public static void CheckArgsCount(IntPtr L, int count)
	{
		int n = State(L).GetTop();
		if (n != count)
			throw new LuaException("no overload for method takes '" + n + "' arguments, expected " + count);
	}

	/// <summary>The bound C# object at idx, or null for anything that is not one.</summary>
	public static object GetLuaObject(IntPtr L, int idx)
	{
		Lua l = State(L);
		if (l.Type(idx) != LuaType.UserData)
			return null;
		IntPtr p = l.ToUserData(idx);
		if (p == IntPtr.Zero || l.RawLen(idx) != 8 || Marshal.ReadInt32(p) != Magic)
			return null;
		return Instance.objects[Marshal.ReadInt32(p, 4)];
	}

	public static object GetNetObjectSelf(IntPtr L, int idx, string name)
	{
		object o = GetLuaObject(L, idx);
		if (o == null)
			throw new LuaException(name + ": expected an object at argument #" + idx + ", got " + TypeName(State(L), idx) + " (call methods with ':')");
		return o;
	}

	public static object GetUnityObjectSelf(IntPtr L, int idx, string name)
	{
		object o = GetNetObjectSelf(L, idx, name);
		if (o is UnityEngine.Object && (UnityEngine.Object)o == null)
			throw new LuaException(name + ": the object has been destroyed");
		return o;
	}

	/// <summary>The value at idx converted to t: numbers to enums and numeric types.</summary>
	public static object GetNetObject(IntPtr L, int idx, Type t)
	{
		Lua l = State(L);
		switch (l.Type(idx))
		{
			case LuaType.None:
			case LuaType.Nil:
				return null;
			case LuaType.Number:
				if (t.IsEnum)
					return Enum.ToObject(t, (long)l.ToNumber(idx));
				if (t == typeof(object))
					return l.ToNumber(idx);
				if (t.IsPrimitive)
					return Convert.ChangeType(l.ToNumber(idx), t);
				break;
			case LuaType.String:
				if (t.IsAssignableFrom(typeof(string)))
					return GetString(L, idx);
				break;
			case LuaType.Boolean:
				if (t.IsAssignableFrom(typeof(bool)))
					return l.ToBoolean(idx);
				break;
			case LuaType.Function:
				if (t.IsAssignableFrom(typeof(LuaInterface.LuaFunction)))
					return GetLuaFunction(L, idx);
				break;
			case LuaType.Table:
				if (t.IsAssignableFrom(typeof(LuaTable)))
					return GetLuaTable(L, idx);
				break;
			case LuaType.UserData:
				object o = GetLuaObject(L, idx);
				if (o != null && t.IsInstanceOfType(o))
					return o;
				if (o != null)
					throw new LuaException("bad argument #" + idx + " (" + t.Name + " expected, got " + o.GetType().Name + ")");
				break;
		}
		throw ArgError(l, idx, t.Name);
	}

	public static UnityEngine.Object GetUnityObject(IntPtr L, int idx, Type t)
	{
		return (UnityEngine.Object)GetNetObject(L, idx, t);
	}

	public static Type GetTypeObject(IntPtr L, int idx)
	{
		Type t = GetLuaObject(L, idx) as Type;
		if (t == null)
			throw ArgError(State(L), idx, "Type");
		return t;
	}

	/// <summary>Any Lua value: numbers as double, tables and functions as references.</summary>
	public static object GetVarObject(IntPtr L, int idx)
	{
		Lua l = State(L);
		switch (l.Type(idx))
		{
			case LuaType.Number:
				return l.ToNumber(idx);
			case LuaType.String:
				return GetString(L, idx);
			case LuaType.Boolean:
				return l.ToBoolean(idx);
			case LuaType.Table:
				return GetLuaTable(L, idx);
			case LuaType.Function:
				return GetLuaFunction(L, idx);
			case LuaType.UserData:
				return GetLuaObject(L, idx);
			default:
				return null;
		}
	}

	public static object[] GetParamsObject(IntPtr L, int start, int count)
	{
		object[] args = new object[Math.Max(count, 0)];
		for (int i = 0; i < args.Length; i++)
			args[i] = GetVarObject(L, start + i);
		return args;
	}

	public static double GetNumber(IntPtr L, int idx)
	{
		Lua l = State(L);
		if (!l.IsNumber(idx))
			throw ArgError(l, idx, "number");
		return l.ToNumber(idx);
	}

	public static bool GetBoolean(IntPtr L, int idx)
	{
		Lua l = State(L);
		if (l.Type(idx) != LuaType.Boolean)
			throw ArgError(l, idx, "boolean");
		return l.ToBoolean(idx);
	}

	/// <summary>A string, or a number in its string form; nil gives null.</summary>
	public static string GetString(IntPtr L, int idx)
	{
		Lua l = State(L);
		LuaType t = l.Type(idx);
		if (t == LuaType.Nil || t == LuaType.None)
			return null;
		if (t != LuaType.String && t != LuaType.Number)
			throw ArgError(l, idx, "string");
		return GetLuaString(L, idx);
	}

	/// <summary>Converts whatever value is there to a string; nil gives null.</summary>
	public static string GetLuaString(IntPtr L, int idx)
	{
		Lua l = State(L);
		switch (l.Type(idx))
		{
			case LuaType.None:
			case LuaType.Nil:
				return null;
			case LuaType.String:
				return l.ToString(idx, false);
			case LuaType.UserData:
				object o = GetLuaObject(L, idx);
				if (o != null)
					return o.ToString();
				break;
		}
		l.PushCopy(idx);
		string s = l.ToString(-1, true);
		l.Pop(2);
		return s;
	}

	public static LuaStringBuffer GetStringBuffer(IntPtr L, int idx)
	{
		Lua l = State(L);
		if (l.Type(idx) != LuaType.String)
			throw ArgError(l, idx, "string");
		return new LuaStringBuffer(l.ToBuffer(idx, false));
	}

	public static LuaInterface.LuaFunction GetLuaFunction(IntPtr L, int idx)
	{
		Lua l = State(L);
		LuaType t = l.Type(idx);
		if (t == LuaType.Nil || t == LuaType.None)
			return null;
		if (t != LuaType.Function)
			throw ArgError(l, idx, "function");
		return new LuaInterface.LuaFunction(Instance, l, idx);
	}

	public static LuaInterface.LuaFunction ToLuaFunction(IntPtr L, int idx)
	{
		Lua l = State(L);
		return l.Type(idx) == LuaType.Function ? new LuaInterface.LuaFunction(Instance, l, idx) : null;
	}

	public static LuaTable GetLuaTable(IntPtr L, int idx)
	{
		Lua l = State(L);
		LuaType t = l.Type(idx);
		if (t == LuaType.Nil || t == LuaType.None)
			return null;
		if (t != LuaType.Table)
			throw ArgError(l, idx, "table");
		return new LuaTable(Instance, l, idx);
	}

	/// <summary>The elements of a Lua array, or a bound C# array, as an array of T.</summary>
	static T[] GetArray<T>(IntPtr L, int idx, Func<int, T> element)
	{
		Lua l = State(L);
		LuaType type = l.Type(idx);
		if (type == LuaType.Nil || type == LuaType.None)
			return null;
		if (GetLuaObject(L, idx) is T[])
			return (T[])GetLuaObject(L, idx);
		if (type != LuaType.Table)
			throw ArgError(l, idx, typeof(T).Name + "[]");
		int abs = l.AbsIndex(idx);
		T[] a = new T[l.RawLen(abs)];
		for (int i = 0; i < a.Length; i++)
		{
			l.RawGetInteger(abs, i + 1);
			a[i] = element(l.GetTop());
			l.Pop(1);
		}
		return a;
	}

	public static T[] GetArrayNumber<T>(IntPtr L, int idx)
	{
		return GetArray(L, idx, i => (T)Convert.ChangeType(GetNumber(L, i), typeof(T)));
	}

	public static string[] GetArrayString(IntPtr L, int idx)
	{
		return GetArray(L, idx, i => GetLuaString(L, i));
	}

	public static T[] GetArrayObject<T>(IntPtr L, int idx)
	{
		return GetArray(L, idx, i => (T)GetNetObject(L, i, typeof(T)));
	}

	/// <summary>Whether the values from begin on match the types, for choosing an overload.</summary>
	public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
	{
		Lua l = State(L);
		for (int i = 0; i < types.Length; i++)
		{
			Type t = types[i];
			int idx = begin + i;
			LuaType lt = l.Type(idx);
			bool ok;
			if (t == typeof(object))
				ok = lt != LuaType.None;
			else if (lt == LuaType.Nil)
				ok = !t.IsValueType;
			else if (t == typeof(string))
				ok = lt == LuaType.String;
			else if (t == typeof(bool))
				ok = lt == LuaType.Boolean;
			else if (t.IsPrimitive)
				ok = lt == LuaType.Number;
			else if (t.IsEnum)
				ok = lt == LuaType.Number || t.IsInstanceOfType(GetLuaObject(L, idx));
			else if (t == typeof(LuaInterface.LuaFunction))
				ok = lt == LuaType.Function;
			else if (t == typeof(LuaTable))
				ok = lt == LuaType.Table;
			else if (typeof(Delegate).IsAssignableFrom(t))
				ok = lt == LuaType.Function || t.IsInstanceOfType(GetLuaObject(L, idx));
			else if (t.IsArray && lt == LuaType.Table)
				ok = true;
			else
				ok = t.IsInstanceOfType(GetLuaObject(L, idx));
			if (!ok)
				return false;
		}
		return true;
	}
}
