/*
 * Exposes GameFramework.ByteBuffer to Lua scripts through LuaInterface. Register pairs Lua-visible
 * names with static callbacks and hands them to LuaScriptMgr.RegisterLib under the Lua name
 * "GameFramework.ByteBuffer". Every instance callback does the same steps: it checks the Lua
 * argument count, takes the buffer from stack slot 1 as self, converts any further argument, calls
 * the matching ByteBuffer method and pushes its result. The int each callback returns is the
 * number of values left for Lua. This class keeps no state except the cached Type, so read and
 * write positions live in the ByteBuffer object between calls.
 */
using System;
using LuaInterface;

public class GameFramework_ByteBufferWrap
{
	public GameFramework_ByteBufferWrap() {}
	/// <summary>
	/// Cached once so GetClassType can push it without calling typeof on each call.
	/// </summary>
	private static Type classType = typeof(GameFramework.ByteBuffer);

	/// <summary>
	/// Must run before any Lua code touches GameFramework.ByteBuffer. The string in each LuaMethod
	/// is the exact name Lua sees, so "New" is the constructor and "resetPosition" keeps its
	/// lower-case spelling.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Close", Close),
			new LuaMethod("WriteByte", WriteByte),
			new LuaMethod("WriteInt", WriteInt),
			new LuaMethod("WriteShort", WriteShort),
			new LuaMethod("WriteLong", WriteLong),
			new LuaMethod("WriteFloat", WriteFloat),
			new LuaMethod("WriteDouble", WriteDouble),
			new LuaMethod("WriteString", WriteString),
			new LuaMethod("WriteBytes", WriteBytes),
			new LuaMethod("WriteBuffer", WriteBuffer),
			new LuaMethod("ReadByte", ReadByte),
			new LuaMethod("ReadInt", ReadInt),
			new LuaMethod("ReadShort", ReadShort),
			new LuaMethod("ReadLong", ReadLong),
			new LuaMethod("ReadFloat", ReadFloat),
			new LuaMethod("ReadDouble", ReadDouble),
			new LuaMethod("ReadString", ReadString),
			new LuaMethod("ReadBytes", ReadBytes),
			new LuaMethod("ReadBuffer", ReadBuffer),
			new LuaMethod("ToBytes", ToBytes),
			new LuaMethod("Flush", Flush),
			new LuaMethod("Clear", Clear),
			new LuaMethod("resetPosition", resetPosition),
			new LuaMethod("New", _CreateGameFramework_ByteBuffer),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Left empty, so no fields or properties of ByteBuffer are readable from Lua, only the
		// methods above.
		LuaField[] fields = new LuaField[]
		{
		};

		// Registers the library with object as the base type.
		LuaScriptMgr.RegisterLib(L, "GameFramework.ByteBuffer", typeof(GameFramework.ByteBuffer), regs, fields, typeof(object));
	}

	/// <summary>
	/// Marks the static method as a native callback, which AOT builds need before a managed method
	/// can be handed to the Lua runtime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameFramework_ByteBuffer(IntPtr L)
	{
		// The constructor overload is chosen from the number of arguments on the Lua stack.
		int count = LuaDLL.lua_gettop(L);

		// New() with no arguments yields an empty buffer, and New(t) reads stack slot 1 as a
		// numeric array converted to byte[]. For example, New({1, 2, 3}) builds a buffer from
		// three bytes.
		if (count == 0)
		{
			GameFramework.ByteBuffer obj = new GameFramework.ByteBuffer();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 1);
			GameFramework.ByteBuffer obj = new GameFramework.ByteBuffer(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the return 0 below is
			// only reached as far as the C# compiler is concerned.
			LuaDLL.luaL_error(L, "invalid arguments to method: GameFramework.ByteBuffer.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		// A count of 1 means only self, so scripts must use colon syntax (buf:Close()). Calling
		// buf.Close() with a dot passes no self and fails this check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		obj.Close();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteByte(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		// Lua numbers arrive as double and the cast drops any fraction, so buf:WriteByte(7.9)
		// writes 7.
		byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteByte(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		// Same truncation as WriteByte, into a 32-bit signed int.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteInt(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteShort(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		// WriteShort takes an unsigned 16-bit value, so the cast is to ushort, not short.
		ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteShort(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteLong(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		// The value passes through a double first, so integers larger than 2^53 have already lost
		// precision before this cast.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteLong(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteFloat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteFloat(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteDouble(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		// No cast is needed here because GetNumber already yields a double.
		double arg0 = LuaScriptMgr.GetNumber(L, 2);
		obj.WriteDouble(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		// The second argument is read as a Lua string and handed to ByteBuffer.WriteString.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.WriteString(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
		obj.WriteBytes(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteBuffer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		// LuaStringBuffer carries the raw bytes of a Lua string, unlike WriteString, which takes a
		// decoded string.
		LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 2);
		obj.WriteBuffer(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadByte(IntPtr L)
	{
		// Read methods take only self and each pushes one value, so each returns 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		byte o = obj.ReadByte();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		int o = obj.ReadInt();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadShort(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		// Because ReadShort yields a ushort, Lua receives a value from 0 to 65535, never a
		// negative one.
		ushort o = obj.ReadShort();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadLong(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		long o = obj.ReadLong();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadFloat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		float o = obj.ReadFloat();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadDouble(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		double o = obj.ReadDouble();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		string o = obj.ReadString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		byte[] o = obj.ReadBytes();
		// PushArray hands the byte[] to Lua as an array object rather than a string.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadBuffer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		// Pushed as a LuaStringBuffer, so the reverse of WriteBuffer.
		LuaStringBuffer o = obj.ReadBuffer();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		// The result of ToBytes is pushed as an array, the same way ReadBytes pushes its result.
		byte[] o = obj.ToBytes();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Flush(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		// Flush, Clear and resetPosition return 0 because they push nothing back to Lua.
		obj.Flush();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int resetPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameFramework.ByteBuffer obj = (GameFramework.ByteBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameFramework.ByteBuffer");
		obj.resetPosition();
		return 0;
	}
}
