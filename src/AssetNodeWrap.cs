/*
 * Exposes the AssetNode class to Lua scripts through LuaInterface callbacks. Register builds a
 * table of methods and a table of fields and hands both to LuaScriptMgr.RegisterLib under the Lua
 * name "AssetNode", so it must run before any script uses that name. Each callback follows the Lua
 * C-function convention: it reads the instance from stack slot 1 and arguments from later slots,
 * forwards the call to the AssetNode, pushes any result, and returns how many values it pushed.
 * Callback-typed values (the init callback and the cb field) accept either a Lua function, which
 * is wrapped in a LoadedWWW delegate, or an existing .NET delegate.
 */
using System;
using LuaInterface;

public class AssetNodeWrap
{
	public AssetNodeWrap()
	{
	}
	/// <summary>
	/// Cached once so GetClassType can push the same Type object on every call instead of
	/// evaluating typeof each time.
	/// </summary>
	static Type classType = typeof(AssetNode);

	/// <summary>
	/// Binds every Lua-visible name to its static callback. New maps to _CreateAssetNode, and
	/// __tostring is registered as a metamethod so Lua's tostring on an instance goes through
	/// Lua_ToString.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("init", init),
			new LuaMethod("step", step),
			new LuaMethod("checkDone", checkDone),
			new LuaMethod("hasError", hasError),
			new LuaMethod("getError", getError),
			new LuaMethod("getBytes", getBytes),
			new LuaMethod("hasCache", hasCache),
			new LuaMethod("Clear", Clear),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("ToString", ToString),
			new LuaMethod("New", _CreateAssetNode),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
		};

		// Fields whose setter is null (url, name, type, version, cachePath, progress,
		// bytesDownloaded, bytesTotal, isSucceed) can be read from Lua but have no assignment
		// callback. Only state, www, cb, loader and fileSize can be assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("state", get_state, set_state),
			new LuaField("url", get_url, null),
			new LuaField("name", get_name, null),
			new LuaField("type", get_type, null),
			new LuaField("version", get_version, null),
			new LuaField("www", get_www, set_www),
			new LuaField("cb", get_cb, set_cb),
			new LuaField("cachePath", get_cachePath, null),
			new LuaField("loader", get_loader, set_loader),
			new LuaField("fileSize", get_fileSize, set_fileSize),
			new LuaField("progress", get_progress, null),
			new LuaField("bytesDownloaded", get_bytesDownloaded, null),
			new LuaField("bytesTotal", get_bytesTotal, null),
			new LuaField("isSucceed", get_isSucceed, null),
		};

		// Registers the library with object as the base type, so inherited members resolve against
		// System.Object.
		LuaScriptMgr.RegisterLib(L, "AssetNode", typeof(AssetNode), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAssetNode(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			AssetNode obj = new AssetNode();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: AssetNode.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_state(IntPtr L)
	{
		// Slot 1 holds the receiver of the field access. A null result means the receiver is not a
		// wrapped AssetNode.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			// Separates two null cases for the error text. A table receiver, such as the AssetNode
			// class table itself, gets "unknown member name". Anything else, such as nil, gets
			// "attempt to index ... on a nil value". Every getter and setter below repeats this
			// check with its own field name.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name state");
			else
				LuaDLL.luaL_error(L, "attempt to index state on a nil value");
		}

		LuaScriptMgr.Push(L, obj.state);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name url");
			else
				LuaDLL.luaL_error(L, "attempt to index url on a nil value");
		}

		LuaScriptMgr.Push(L, obj.url);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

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
	static int get_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name type");
			else
				LuaDLL.luaL_error(L, "attempt to index type on a nil value");
		}

		LuaScriptMgr.Push(L, obj.type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_version(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name version");
			else
				LuaDLL.luaL_error(L, "attempt to index version on a nil value");
		}

		LuaScriptMgr.Push(L, obj.version);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_www(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name www");
			else
				LuaDLL.luaL_error(L, "attempt to index www on a nil value");
		}

		// www is pushed with PushObject because it is a .NET object reference rather than a Lua
		// primitive. loader is pushed the same way further down.
		LuaScriptMgr.PushObject(L, obj.www);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cb(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name cb");
			else
				LuaDLL.luaL_error(L, "attempt to index cb on a nil value");
		}

		// Pushes the stored delegate as-is. It is whatever set_cb or init last stored: either a
		// wrapper around a Lua function or a delegate supplied from .NET.
		LuaScriptMgr.Push(L, obj.cb);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cachePath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name cachePath");
			else
				LuaDLL.luaL_error(L, "attempt to index cachePath on a nil value");
		}

		LuaScriptMgr.Push(L, obj.cachePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loader(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name loader");
			else
				LuaDLL.luaL_error(L, "attempt to index loader on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.loader);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fileSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name fileSize");
			else
				LuaDLL.luaL_error(L, "attempt to index fileSize on a nil value");
		}

		LuaScriptMgr.Push(L, obj.fileSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_progress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name progress");
			else
				LuaDLL.luaL_error(L, "attempt to index progress on a nil value");
		}

		LuaScriptMgr.Push(L, obj.progress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bytesDownloaded(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bytesDownloaded");
			else
				LuaDLL.luaL_error(L, "attempt to index bytesDownloaded on a nil value");
		}

		LuaScriptMgr.Push(L, obj.bytesDownloaded);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bytesTotal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bytesTotal");
			else
				LuaDLL.luaL_error(L, "attempt to index bytesTotal on a nil value");
		}

		LuaScriptMgr.Push(L, obj.bytesTotal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isSucceed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isSucceed");
			else
				LuaDLL.luaL_error(L, "attempt to index isSucceed on a nil value");
		}

		LuaScriptMgr.Push(L, obj.isSucceed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name state");
			else
				LuaDLL.luaL_error(L, "attempt to index state on a nil value");
		}

		// The value is fetched as a .NET object of type AssetNodeState and unboxed with a cast.
		obj.state = (AssetNodeState)LuaScriptMgr.GetNetObject(L, 3, typeof(AssetNodeState));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_www(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name www");
			else
				LuaDLL.luaL_error(L, "attempt to index www on a nil value");
		}

		obj.www = (UnityEngine.WWW)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.WWW));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cb(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name cb");
			else
				LuaDLL.luaL_error(L, "attempt to index cb on a nil value");
		}

		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			obj.cb = (LoadedWWW)LuaScriptMgr.GetNetObject(L, 3, typeof(LoadedWWW));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The wrapper keeps the LuaFunction and the state pointer L that were current when the
			// field was set. On each call it saves the stack top, pushes the single argument as an
			// object, calls with one argument, and restores the stack to the saved top.
			obj.cb = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_loader(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name loader");
			else
				LuaDLL.luaL_error(L, "attempt to index loader on a nil value");
		}

		obj.loader = (veltelix.WebLoader)LuaScriptMgr.GetNetObject(L, 3, typeof(veltelix.WebLoader));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fileSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AssetNode obj = (AssetNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name fileSize");
			else
				LuaDLL.luaL_error(L, "attempt to index fileSize on a nil value");
		}

		// Lua numbers arrive as doubles and are truncated to long by the cast. For example, 1536.9
		// is stored as 1536.
		obj.fileSize = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
			LuaScriptMgr.Push(L, obj.ToString());
		else
			LuaScriptMgr.Push(L, "Table: AssetNode");

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		// GetNetObjectSelf reads slot 1 as the method receiver. The "AssetNode" string names the
		// type for its error text when the receiver does not match.
		AssetNode obj = (AssetNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssetNode");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		LoadedWWW arg3 = null;
		// The callback slot gets the same two-way handling as set_cb: a non-function value is
		// taken as a .NET LoadedWWW, and a Lua function is wrapped in a delegate.
		LuaTypes funcType5 = LuaDLL.lua_type(L, 5);

		if (funcType5 != LuaTypes.LUA_TFUNCTION)
		{
			arg3 = (LoadedWWW)LuaScriptMgr.GetNetObject(L, 5, typeof(LoadedWWW));
		}
		else
		{
			// Uses GetLuaFunction here, whereas set_cb uses ToLuaFunction. Both feed the same
			// wrapper pattern.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			arg3 = (param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		string arg4 = LuaScriptMgr.GetLuaString(L, 6);
		// The value returned by AssetNode.init is pushed back to Lua, so a script receives an
		// AssetNode from the call. For example, AssetNode.New():init(a, b, c, f, d) yields the
		// node that init returned.
		AssetNode o = obj.init(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int step(IntPtr L)
	{
		// Every method below checks for exactly one entry, the instance itself, so calling one of
		// them with extra arguments is reported as an error.
		LuaScriptMgr.CheckArgsCount(L, 1);
		AssetNode obj = (AssetNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssetNode");
		// step returns nothing to Lua, so the callback returns 0.
		obj.step();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int checkDone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AssetNode obj = (AssetNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssetNode");
		bool o = obj.checkDone();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int hasError(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AssetNode obj = (AssetNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssetNode");
		bool o = obj.hasError();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getError(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AssetNode obj = (AssetNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssetNode");
		string o = obj.getError();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AssetNode obj = (AssetNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssetNode");
		byte[] o = obj.getBytes();
		// The byte array is pushed with PushArray, so Lua receives an array object rather than a
		// Lua string.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int hasCache(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AssetNode obj = (AssetNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssetNode");
		bool o = obj.hasCache();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AssetNode obj = (AssetNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssetNode");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AssetNode obj = (AssetNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssetNode");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AssetNode obj = (AssetNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "AssetNode");
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
