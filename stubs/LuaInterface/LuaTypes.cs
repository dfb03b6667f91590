// Replacement for the uLua runtime (LuaInterface), outside code that cannot be had here: the small
// types the generated wraps name, on KeraLua's native Lua 5.4. Written from the wraps' calls.
using System;
using KeraLua;

namespace LuaInterface
{
	public delegate int LuaCSFunction(IntPtr L);

	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type delegateType)
		{
		}
	}

	public enum LuaTypes
	{
		LUA_TNONE = -1,
		LUA_TNIL = 0,
		LUA_TBOOLEAN = 1,
		LUA_TLIGHTUSERDATA = 2,
		LUA_TNUMBER = 3,
		LUA_TSTRING = 4,
		LUA_TTABLE = 5,
		LUA_TFUNCTION = 6,
		LUA_TUSERDATA = 7,
		LUA_TTHREAD = 8,
	}

	/// <summary>A Lua error raised from C#; the call's dispatcher hands it to Lua as error().</summary>
	public class LuaException : Exception
	{
		public LuaException(string message) : base(message)
		{
		}
	}

	public static class LuaDLL
	{
		/// <summary>Raises a real Lua error at the calling script; it never returns.</summary>
		public static int luaL_error(IntPtr L, string message)
		{
			throw new LuaException(message);
		}

		public static LuaTypes lua_type(IntPtr L, int idx)
		{
			return (LuaTypes)Lua.FromIntPtr(L).Type(idx);
		}

		public static int lua_gettop(IntPtr L)
		{
			return Lua.FromIntPtr(L).GetTop();
		}

		public static double lua_tonumber(IntPtr L, int idx)
		{
			return Lua.FromIntPtr(L).ToNumber(idx);
		}

		public static bool lua_toboolean(IntPtr L, int idx)
		{
			return Lua.FromIntPtr(L).ToBoolean(idx);
		}
	}

	/// <summary>A reference to a Lua value kept in the registry.</summary>
	public class LuaRef
	{
		protected readonly LuaScriptMgr mgr;
		internal readonly int reference;
		readonly IntPtr pointer;

		internal LuaRef(LuaScriptMgr mgr, Lua lua, int idx)
		{
			this.mgr = mgr;
			pointer = lua.ToPointer(idx);
			lua.PushCopy(idx);
			reference = lua.Ref(LuaRegistry.Index);
		}

		internal void Push(Lua lua)
		{
			lua.RawGetInteger(LuaRegistry.Index, reference);
		}

		public override bool Equals(object o)
		{
			LuaRef r = o as LuaRef;
			return r != null && r.mgr == mgr && r.pointer == pointer;
		}

		public override int GetHashCode()
		{
			return pointer.GetHashCode();
		}
	}

	public class LuaTable : LuaRef
	{
		internal LuaTable(LuaScriptMgr mgr, Lua lua, int idx) : base(mgr, lua, idx)
		{
		}

		public override string ToString()
		{
			return "table";
		}
	}

	public class LuaFunction : LuaRef
	{
		internal LuaFunction(LuaScriptMgr mgr, Lua lua, int idx) : base(mgr, lua, idx)
		{
		}

		/// <summary>
		/// Calls the function protected; a Lua error, or a call after the state was closed (such
		/// as from an OnDestroy at quit), comes back as a LuaException.
		/// </summary>
		public object[] Call(params object[] args)
		{
			if (mgr.closed)
				throw new LuaException("the Lua state is closed");
			Lua lua = mgr.lua;
			int top = BeginPCall();
			if (args != null)
				foreach (object a in args)
					LuaScriptMgr.PushVarObject(lua.Handle, a);
			if (lua.PCall(lua.GetTop() - top - 2, -1, top + 1) != LuaStatus.OK)
			{
				string msg = lua.ToString(-1, false);
				lua.SetTop(top);
				throw new LuaException(msg);
			}
			object[] results = new object[lua.GetTop() - top - 1];
			for (int i = 0; i < results.Length; i++)
				results[i] = LuaScriptMgr.GetVarObject(lua.Handle, top + 2 + i);
			lua.SetTop(top);
			return results;
		}

		/// <summary>Pushes the error handler and the function; returns the top from before.</summary>
		public int BeginPCall()
		{
			Lua lua = mgr.lua;
			int top = lua.GetTop();
			mgr.PushTraceback(lua);
			Push(lua);
			return top;
		}

		/// <summary>Runs protected: a Lua error is logged and does not reach the caller.</summary>
		public void PCall(int oldTop, int args)
		{
			Lua lua = mgr.lua;
			if (lua.PCall(args, -1, oldTop + 1) != LuaStatus.OK)
				Debugger.LogError(lua.ToString(-1, false));
		}

		public void EndPCall(int oldTop)
		{
			mgr.lua.SetTop(oldTop);
		}

		public override string ToString()
		{
			return "function";
		}
	}

	/// <summary>Raw bytes from or for a Lua string; embedded zero bytes are kept.</summary>
	public class LuaStringBuffer
	{
		public byte[] buffer;

		public LuaStringBuffer(byte[] buffer)
		{
			this.buffer = buffer;
		}
	}
}

public struct LuaMethod
{
	public string name;
	public LuaInterface.LuaCSFunction func;

	public LuaMethod(string name, LuaInterface.LuaCSFunction func)
	{
		this.name = name;
		this.func = func;
	}
}

public struct LuaField
{
	public string name;
	public LuaInterface.LuaCSFunction getter;
	public LuaInterface.LuaCSFunction setter;

	public LuaField(string name, LuaInterface.LuaCSFunction getter, LuaInterface.LuaCSFunction setter)
	{
		this.name = name;
		this.getter = getter;
		this.setter = setter;
	}
}

public static class Debugger
{
	public static void Log(string message)
	{
		UnityEngine.Debug.Log(message);
	}

	public static void LogWarning(string message)
	{
		UnityEngine.Debug.LogWarning(message);
	}

	public static void LogError(string message)
	{
		UnityEngine.Debug.LogError(message);
	}
}
