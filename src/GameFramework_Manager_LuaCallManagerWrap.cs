/*
 * Exposes LuaCallManager to Lua scripts through static callbacks. Register builds a table of Lua
 * names paired with the callbacks below, plus an empty field list, and passes both to
 * LuaScriptMgr.RegisterLib under the type's full dotted name. Each callback checks the Lua
 * argument count, takes self from stack slot 1 and the other arguments from the slots after it,
 * calls the matching instance method, and returns how many values it pushed back. The only state
 * kept is the cached Type.
 */
using System;
using LuaInterface;

public class GameFramework_Manager_LuaCallManagerWrap
{
	/// <summary>
	/// Type handed back to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(GameFramework.Manager.LuaCallManager);
	public static void Register(IntPtr L)
	{
		// "New" and "__eq" are the constructor entry and Lua's equality metamethod; the other
		// names call instance methods of the same name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("loginDestroy", loginDestroy),
			new LuaMethod("luaInitCall", luaInitCall),
			new LuaMethod("cancelInvokeCall", cancelInvokeCall),
			new LuaMethod("invokeCall", invokeCall),
			new LuaMethod("wwwCall", wwwCall),
			new LuaMethod("wwwCallBytes", wwwCallBytes),
			new LuaMethod("New", _CreateGameFramework_Manager_LuaCallManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "GameFramework.Manager.LuaCallManager", typeof(GameFramework.Manager.LuaCallManager), regs, fields, typeof(View));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameFramework_Manager_LuaCallManager(IntPtr L)
	{
		// Lua code cannot create this type, so calling New raises a Lua error.
		LuaDLL.luaL_error(L, "GameFramework.Manager.LuaCallManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int loginDestroy(IntPtr L)
	{
		// The count includes self in slot 1, so obj:loginDestroy() passes exactly 1 argument and
		// any other count is rejected.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameFramework.Manager.LuaCallManager obj = (GameFramework.Manager.LuaCallManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameFramework.Manager.LuaCallManager");
		obj.loginDestroy();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int luaInitCall(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameFramework.Manager.LuaCallManager obj = (GameFramework.Manager.LuaCallManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameFramework.Manager.LuaCallManager");
		// Lua numbers arrive as doubles and are narrowed to uint; for example, obj:luaInitCall(3,
		// 7) passes 3u and 7u.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
		obj.luaInitCall(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int cancelInvokeCall(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameFramework.Manager.LuaCallManager obj = (GameFramework.Manager.LuaCallManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameFramework.Manager.LuaCallManager");
		// Slot 2 is read as a Coroutine, such as the one invokeCall pushes back to Lua.
		UnityEngine.Coroutine arg0 = (UnityEngine.Coroutine)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Coroutine));
		obj.cancelInvokeCall(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int invokeCall(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameFramework.Manager.LuaCallManager obj = (GameFramework.Manager.LuaCallManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameFramework.Manager.LuaCallManager");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.Coroutine o = obj.invokeCall(arg0, arg1);
		// Lua can keep the returned Coroutine and later pass it to cancelInvokeCall; returning 1
		// tells Lua that one result is on the stack.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int wwwCall(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		GameFramework.Manager.LuaCallManager obj = (GameFramework.Manager.LuaCallManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameFramework.Manager.LuaCallManager");
		// Slots 2 to 4 hold a table, a string and a function, and wwwCallBytes below reads the
		// same shape.
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 4);
		obj.wwwCall(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int wwwCallBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		GameFramework.Manager.LuaCallManager obj = (GameFramework.Manager.LuaCallManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameFramework.Manager.LuaCallManager");
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 4);
		obj.wwwCallBytes(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Through "as", any value that is not a UnityEngine.Object becomes null, so two such
		// values compare equal under Unity's overloaded ==.
		UnityEngine.Object obj = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
