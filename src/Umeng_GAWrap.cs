/*
 * Exposes the static analytics calls of Umeng.GA to Lua scripts. Register pairs each Lua-side name
 * with a callback and passes the table, the Umeng.GA type and Umeng.Analytics to
 * LuaScriptMgr.RegisterLib under the name "Umeng.GA". Most callbacks read their arguments from the
 * Lua stack by position, convert them, forward them to the matching Umeng.GA method and return 0
 * because they push nothing back. Where several overloads exist, the argument count from
 * lua_gettop picks one (Pay also checks argument types), and an unmatched count raises a Lua
 * error.
 */
using System;
using LuaInterface;

public class Umeng_GAWrap
{
	public static void Register(IntPtr L)
	{
		// The string in each entry is the name Lua code calls; "New" maps to the constructor
		// wrapper and "GetClassType" to the cached type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetUserLevel", SetUserLevel),
			new LuaMethod("StartLevel", StartLevel),
			new LuaMethod("FinishLevel", FinishLevel),
			new LuaMethod("FailLevel", FailLevel),
			new LuaMethod("Pay", Pay),
			new LuaMethod("Buy", Buy),
			new LuaMethod("Use", Use),
			new LuaMethod("Bonus", Bonus),
			new LuaMethod("ProfileSignIn", ProfileSignIn),
			new LuaMethod("ProfileSignOff", ProfileSignOff),
			new LuaMethod("New", _CreateUmeng_GA),
			new LuaMethod("GetClassType", GetClassType),
		};
		// The field list is empty, so only the methods above are exposed.
		LuaField[] fields = new LuaField[]
		{
		};
		LuaScriptMgr.RegisterLib(L, "Umeng.GA", typeof(Umeng.GA), regs, fields, typeof(Umeng.Analytics));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUmeng_GA(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments constructs an object; any argument sends control to the
		// error branch.
		if (count == 0)
		{
			Umeng.GA obj = new Umeng.GA();
			LuaScriptMgr.PushObject(L, obj);
			// Returns 1 because the new Umeng.GA object is left on the stack as the single result.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Umeng.GA.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached classType field declared at the end of the class.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUserLevel(IntPtr L)
	{		
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Lua numbers arrive as double, and the cast to int truncates toward zero, so 3.9 becomes
		// 3 and -2.5 becomes -2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		Umeng.GA.SetUserLevel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartLevel(IntPtr L)
	{		
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Umeng.GA.StartLevel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FinishLevel(IntPtr L)
	{		
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Umeng.GA.FinishLevel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FailLevel(IntPtr L)
	{		
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Umeng.GA.FailLevel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pay(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The two three-argument forms are tested in order with the int form first, so a second
		// argument that passes both checks goes to the int overload.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(double), typeof(int), typeof(double)))
		{
			double arg0 = LuaDLL.lua_tonumber(L, 1);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			double arg2 = LuaDLL.lua_tonumber(L, 3);
			Umeng.GA.Pay(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(double), typeof(Umeng.GA.PaySource), typeof(double)))
		{
			double arg0 = LuaDLL.lua_tonumber(L, 1);
			Umeng.GA.PaySource arg1 = (Umeng.GA.PaySource)LuaScriptMgr.GetLuaObject(L, 2);
			double arg2 = LuaDLL.lua_tonumber(L, 3);
			Umeng.GA.Pay(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 5)
		{
			double arg0 = LuaScriptMgr.GetNumber(L, 1);
			Umeng.GA.PaySource arg1 = (Umeng.GA.PaySource)LuaScriptMgr.GetNetObject(L, 2, typeof(Umeng.GA.PaySource));
			string arg2 = LuaScriptMgr.GetLuaString(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			double arg4 = LuaScriptMgr.GetNumber(L, 5);
			Umeng.GA.Pay(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Umeng.GA.Pay");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Buy(IntPtr L)
	{		
		// Arguments are a string, a count truncated to int and a double, read from stack slots 1
		// to 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		double arg2 = LuaScriptMgr.GetNumber(L, 3);
		Umeng.GA.Buy(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Use(IntPtr L)
	{		
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		double arg2 = LuaScriptMgr.GetNumber(L, 3);
		Umeng.GA.Use(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Bonus(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Two forms are accepted: (number, BonusSource) or (string, int, number, BonusSource); any
		// other count raises an error.
		if (count == 2)
		{
			double arg0 = LuaScriptMgr.GetNumber(L, 1);
			Umeng.GA.BonusSource arg1 = (Umeng.GA.BonusSource)LuaScriptMgr.GetNetObject(L, 2, typeof(Umeng.GA.BonusSource));
			Umeng.GA.Bonus(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			double arg2 = LuaScriptMgr.GetNumber(L, 3);
			Umeng.GA.BonusSource arg3 = (Umeng.GA.BonusSource)LuaScriptMgr.GetNetObject(L, 4, typeof(Umeng.GA.BonusSource));
			Umeng.GA.Bonus(arg0, arg1, arg2, arg3);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Umeng.GA.Bonus");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ProfileSignIn(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// One or two string arguments select the matching ProfileSignIn overload.
		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			Umeng.GA.ProfileSignIn(arg0);
			return 0;
		}
		else if (count == 2)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			Umeng.GA.ProfileSignIn(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Umeng.GA.ProfileSignIn");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ProfileSignOff(IntPtr L)
	{		
		LuaScriptMgr.CheckArgsCount(L, 0);
		Umeng.GA.ProfileSignOff();
		return 0;
	}

	/// <summary>
	/// Built once when the class is initialized and returned by GetClassType.
	/// </summary>
	static Type classType = typeof(Umeng.GA);
}
