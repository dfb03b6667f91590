/*
 * Exposes the veltelix.NetManager type to Lua scripts through static callbacks that read and write
 * the Lua stack. Register builds one table of method bindings and one of read-only field getters
 * and passes both to LuaScriptMgr.RegisterLib. Each instance callback takes the NetManager from
 * stack index 1, converts the later positions into C# arguments, calls the member of the same
 * name, pushes any result and returns how many values it pushed. Where the member expects a
 * delegate, a Lua function is wrapped in a C# lambda; any other value is read as an existing .NET
 * delegate. New raises a Lua error, so scripts get their instance from GetInstance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;

/// <summary>
/// Holds no instance state; classType is its only field, and all the work is done by static
/// callbacks bound to Lua names in Register.
/// </summary>
public class veltelix_NetManagerWrap
{
	public veltelix_NetManagerWrap()
	{
	}

	/// <summary>
	/// Cached so that GetClassType can push the same Type object on every call.
	/// </summary>
	private static System.Type classType = typeof(veltelix.NetManager);

	/// <summary>
	/// Must run against a Lua state before scripts use the veltelix.NetManager name.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each entry pairs the name Lua sees with a callback. Lua names are case-sensitive, so
		// pairs such as Connect and connect, or ReConnect and reconnect, are separate bindings
		// that lead to separate NetManager members.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("GetInstance", GetInstance),
			new LuaMethod("Init", Init),
			new LuaMethod("Connect", Connect),
			new LuaMethod("Connected", Connected),
			new LuaMethod("ReConnect", ReConnect),
			new LuaMethod("connect", connect),
			new LuaMethod("reconnect", reconnect),
			new LuaMethod("disconnect", disconnect),
			new LuaMethod("doReConnectDelay", doReConnectDelay),
			new LuaMethod("_ReConnectDelay", _ReConnectDelay),
			new LuaMethod("onMsgBroadcast", onMsgBroadcast),
			new LuaMethod("leamLogined", leamLogined),
			new LuaMethod("login", login),
			new LuaMethod("AddListener", AddListener),
			new LuaMethod("RemoveListener", RemoveListener),
			new LuaMethod("Send", Send),
			new LuaMethod("SendSlim", SendSlim),
			new LuaMethod("SendData", SendData),
			new LuaMethod("SendDataInt", SendDataInt),
			new LuaMethod("SendDataString", SendDataString),
			new LuaMethod("SendDataSlim", SendDataSlim),
			new LuaMethod("sendLastError", sendLastError),
			new LuaMethod("SendSimple", SendSimple),
			new LuaMethod("checkConnect", checkConnect),
			new LuaMethod("setheartbeat", setheartbeat),
			new LuaMethod("SendWWW", SendWWW),
			new LuaMethod("OpenURL", OpenURL),
			new LuaMethod("Step", Step),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _Createveltelix_NetManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field is given a getter and a null setter, so Lua can read these values but has no
		// setter to assign them. netErrorMsg and defaultType are read from the type itself, while
		// reconnet is read from the instance on the stack.
		LuaField[] fields = new LuaField[]{
			new LuaField("netErrorMsg", get_netErrorMsg, null),
			new LuaField("defaultType", get_defaultType, null),
			new LuaField("reconnet", get_reconnet, null),
		};

		// Registers the methods and read-only fields under the Lua name veltelix.NetManager, with
		// View given as the base type for lookups this wrapper does not define.
		LuaScriptMgr.RegisterLib(L, "veltelix.NetManager", typeof(veltelix.NetManager), regs, fields, typeof(View));
	}

	/// <summary>
	/// Bound to the Lua name New, which always raises an error instead of building an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Createveltelix_NetManager(IntPtr L)
	{
		LuaDLL.luaL_error(L, "veltelix.NetManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// A static read, so it does not use anything on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_netErrorMsg(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.NetManager.netErrorMsg);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_defaultType(IntPtr L)
	{
		LuaScriptMgr.Push(L, veltelix.NetManager.defaultType);
		return 1;
	}

	/// <summary>
	/// Stack index 1 holds the object being indexed; the getter reads the instance field from it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_reconnet(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.NetManager self = (veltelix.NetManager)obj;

		if (self == null)
		{
			// Separates the two null cases for the error text: a Lua table at index 1 yields the
			// unknown-member message, and any other value yields the nil-index message.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reconnet");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reconnet on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.reconnet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetInstance(IntPtr L)
	{
		// A count of 0 means no self argument, so Lua calls this with dot syntax
		// (NetManager.GetInstance()), not colon syntax.
		LuaScriptMgr.CheckArgsCount(L, 0);
		veltelix.NetManager o = veltelix.NetManager.GetInstance();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		// The count includes self at index 1, so Init takes no other arguments and is called as
		// obj:Init().
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Connect(IntPtr L)
	{
		// Seven stack values: self plus the six Connect arguments at positions 2 to 7, in the same
		// order as the C# parameters.
		LuaScriptMgr.CheckArgsCount(L, 7);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		veltelix.OnConnected arg2 = null;
		// A value that is not a Lua function is converted as a .NET OnConnected delegate, so a
		// delegate made on the C# side can be passed back through Lua.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			arg2 = (veltelix.OnConnected)LuaScriptMgr.GetNetObject(L, 4, typeof(veltelix.OnConnected));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			// The lambda captures func and this call's L, so when NetManager fires it later it
			// runs on the same Lua state. BeginPCall records the stack top, one argument is
			// pushed, PCall calls with that one argument, and EndPCall resets the stack to the
			// recorded top.
			arg2 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		veltelix.OnDisConnected arg3 = null;
		LuaTypes funcType4 = LuaDLL.lua_type(L, 5);

		if (funcType4 != LuaTypes.LUA_TFUNCTION)
		{
			arg3 = (veltelix.OnDisConnected)LuaScriptMgr.GetNetObject(L, 5, typeof(veltelix.OnDisConnected));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			// OnDisConnected takes no arguments here, so the Lua function is called with none
			// through func.Call.
			arg3 = () =>
			{
				func.Call();
			};
		}

		// Lua numbers arrive as double; the int cast drops the fraction toward zero, so 2.9
		// becomes 2 and -2.9 becomes -2.
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		Action<SessionData> arg5 = null;
		LuaTypes funcType6 = LuaDLL.lua_type(L, 7);

		if (funcType6 != LuaTypes.LUA_TFUNCTION)
		{
			arg5 = (System.Action<SessionData>)LuaScriptMgr.GetNetObject(L, 7, typeof(System.Action<SessionData>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 7);
			// Same wrapping as the OnConnected callback, with the SessionData passed as the single
			// argument.
			arg5 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.Connect(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Connected(IntPtr L)
	{
		// Self plus a bool and an int; the bool result of Connected is pushed, so this callback
		// returns 1.
		LuaScriptMgr.CheckArgsCount(L, 3);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.Connected(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReConnect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		// The argument order is the reverse of Connected: the int comes first at position 2 and
		// the bool second at position 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool o = obj.ReConnect(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int connect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		// Unlike Connect, this passes the LuaFunction object itself and does not wrap it in a C#
		// delegate.
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.connect(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int reconnect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		obj.reconnect();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int disconnect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		obj.disconnect();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int doReConnectDelay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		// The double from Lua is narrowed to float, which can lose precision on large or finely
		// fractional values.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.doReConnectDelay(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _ReConnectDelay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		obj._ReConnectDelay();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onMsgBroadcast(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		// The value at position 2 is read as a .NET object of type SessionData, then cast before
		// the call.
		System.Object arg0 = LuaScriptMgr.GetNetObject(L, 2, typeof(SessionData));
		obj.onMsgBroadcast((SessionData)arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int leamLogined(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		System.Object arg0 = LuaScriptMgr.GetNetObject(L, 2, typeof(SessionData));
		obj.leamLogined((SessionData)arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int login(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.login(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		// AddListener and RemoveListener read their arguments from the same positions, a number
		// key at 2 and a function at 3, so Lua passes them the same way for both.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
		obj.AddListener(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
		obj.RemoveListener(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Send(IntPtr L)
	{
		// Send takes self plus six values: a table, a uint, a string, a function, any value and a
		// second function. SendSlim below reads the same first five and has no final function.
		LuaScriptMgr.CheckArgsCount(L, 7);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 5);
		// GetVarObject reads the Lua value at position 6 as a plain object, whatever its Lua type.
		System.Object arg4 = LuaScriptMgr.GetVarObject(L, 6);
		LuaFunction arg5 = LuaScriptMgr.GetLuaFunction(L, 7);
		obj.Send(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendSlim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 5);
		System.Object arg4 = LuaScriptMgr.GetVarObject(L, 6);
		obj.SendSlim(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 8);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		// Position 3 is read as a byte array; the SendData family all put their bytes at this
		// position.
		byte[] arg1 = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
		uint arg2 = (uint)LuaScriptMgr.GetNumber(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		LuaFunction arg4 = LuaScriptMgr.GetLuaFunction(L, 6);
		System.Object arg5 = LuaScriptMgr.GetVarObject(L, 7);
		LuaFunction arg6 = LuaScriptMgr.GetLuaFunction(L, 8);
		obj.SendData(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendDataInt(IntPtr L)
	{
		// SendDataInt and SendDataString read the same positions as SendData and differ only at
		// position 7, which is read as an int or a string instead of any value.
		LuaScriptMgr.CheckArgsCount(L, 8);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		byte[] arg1 = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
		uint arg2 = (uint)LuaScriptMgr.GetNumber(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		LuaFunction arg4 = LuaScriptMgr.GetLuaFunction(L, 6);
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
		LuaFunction arg6 = LuaScriptMgr.GetLuaFunction(L, 8);
		obj.SendDataInt(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendDataString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 8);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		byte[] arg1 = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
		uint arg2 = (uint)LuaScriptMgr.GetNumber(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		LuaFunction arg4 = LuaScriptMgr.GetLuaFunction(L, 6);
		string arg5 = LuaScriptMgr.GetLuaString(L, 7);
		LuaFunction arg6 = LuaScriptMgr.GetLuaFunction(L, 8);
		obj.SendDataString(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendDataSlim(IntPtr L)
	{
		// Seven values, one fewer than SendData: the last function argument is left out.
		LuaScriptMgr.CheckArgsCount(L, 7);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		byte[] arg1 = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
		uint arg2 = (uint)LuaScriptMgr.GetNumber(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		LuaFunction arg4 = LuaScriptMgr.GetLuaFunction(L, 6);
		System.Object arg5 = LuaScriptMgr.GetVarObject(L, 7);
		obj.SendDataSlim(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int sendLastError(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		// The value at position 2 must be a .NET SocketClientProxy, read as an object and cast.
		System.Object arg0 = LuaScriptMgr.GetNetObject(L, 2, typeof(veltelix.SocketClientProxy));
		obj.sendLastError((veltelix.SocketClientProxy)arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendSimple(IntPtr L)
	{
		// SendSimple has two overloads, chosen by the total stack count including self. For
		// example, obj:SendSimple(bytes, 5) gives a count of 3 and takes the (bytes, uint) form,
		// and obj:SendSimple(1, bytes, 5) gives a count of 4 and takes the (int, bytes, uint)
		// form.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
			byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
			uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
			obj.SendSimple(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			byte[] arg1 = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
			uint arg2 = (uint)LuaScriptMgr.GetNumber(L, 4);
			obj.SendSimple(arg0, arg1, arg2);
			return 0;
		}

		// Any count other than 3 or 4 reaches this error.
		LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.NetManager.SendSimple");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int checkConnect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		obj.checkConnect();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setheartbeat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		// The heartbeat value is narrowed from a Lua double to a float.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.setheartbeat(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SendWWW(IntPtr L)
	{
		// Self plus seven arguments at positions 2 to 8, in C# parameter order.
		LuaScriptMgr.CheckArgsCount(L, 8);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		veltelix.WWWRequested arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		// As in Connect, the callback slot takes either a Lua function, which is wrapped below, or
		// an existing .NET WWWRequested delegate.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (veltelix.WWWRequested)LuaScriptMgr.GetNetObject(L, 3, typeof(veltelix.WWWRequested));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// Position 4 is read as a .NET IDictionary object; this callback does not convert a Lua
		// table into a dictionary.
		IDictionary<string, object> arg2 = (IDictionary<string, object>)LuaScriptMgr.GetNetObject(L, 4, typeof(IDictionary<string, object>));
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		byte[] arg4 = LuaScriptMgr.GetArrayNumber<byte>(L, 6);
		string arg5 = LuaScriptMgr.GetLuaString(L, 7);
		string arg6 = LuaScriptMgr.GetLuaString(L, 8);
		obj.SendWWW(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OpenURL(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		// The string at position 2 is passed to OpenURL without changes.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OpenURL(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Step(IntPtr L)
	{
		// Takes only self, like Init, reconnect, disconnect, checkConnect and Clear.
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		obj.Step();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.NetManager obj = (veltelix.NetManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.NetManager");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		// Bound as the __eq metamethod. Both operands are cast to UnityEngine.Object, so the
		// comparison uses Unity's overloaded == operator. An operand that is not a
		// UnityEngine.Object becomes null through the as cast, so two such values compare as
		// equal.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object o1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object o2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = o1 == o2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
