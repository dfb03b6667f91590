/*
 * Lets Lua scripts create Valnerel.MangoSdk.PayParams objects, read and assign ten of their
 * fields, and turn them into a JSON string with ToJson. Register pairs each field name with a
 * getter and a setter. Every accessor first resolves stack slot 1 to the object and raises a Lua
 * error when that gives null. Otherwise it pushes the field or writes it from slot 3. A filled
 * object is what the MangoSdk wrapper's Pay expects as its third argument.
 */
using System;
using LuaInterface;

public class Valnerel_MangoSdk_PayParamsWrap
{
	/// <summary>
	/// Scripts reach New, ToJson and all ten fields through the full dotted type name registered
	/// here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("ToJson", ToJson),
			new LuaMethod("New", _CreateValnerel_MangoSdk_PayParams),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Unlike the SDK constants, each field has both a getter and a setter, so scripts can read
		// and write every one of them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OrderId", get_OrderId, set_OrderId),
			new LuaField("GoodsId", get_GoodsId, set_GoodsId),
			new LuaField("GoodsName", get_GoodsName, set_GoodsName),
			new LuaField("GoodsDes", get_GoodsDes, set_GoodsDes),
			new LuaField("TotalPrice", get_TotalPrice, set_TotalPrice),
			new LuaField("Amount", get_Amount, set_Amount),
			new LuaField("Currency", get_Currency, set_Currency),
			new LuaField("UserId", get_UserId, set_UserId),
			new LuaField("NotifyUrl", get_NotifyUrl, set_NotifyUrl),
			new LuaField("CustomData", get_CustomData, set_CustomData),
		};

		LuaScriptMgr.RegisterLib(L, "Valnerel.MangoSdk.PayParams", typeof(Valnerel.MangoSdk.PayParams), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateValnerel_MangoSdk_PayParams(IntPtr L)
	{
		// Only a call with no arguments succeeds. The new object starts with whatever the
		// parameterless constructor sets, and the script fills it through the setters afterward.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			Valnerel.MangoSdk.PayParams obj = new Valnerel.MangoSdk.PayParams();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any passed argument lands here, including the table that a colon call such as
			// PayParams:New() adds.
			LuaDLL.luaL_error(L, "invalid arguments to method: Valnerel.MangoSdk.PayParams.New");
			return 0;
		}
	}

	/// <summary>
	/// The static Type that GetClassType pushes as its single result.
	/// </summary>
	static Type classType = typeof(Valnerel.MangoSdk.PayParams);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OrderId(IntPtr L)
	{
		// Slot 1 holds the value being indexed; GetLuaObject resolves it to the .NET object it
		// stands for, and null means nothing usable was found there.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		// A null object ends the call with a Lua error instead of reaching the field access below,
		// because in the Lua API luaL_error does not return.
		if (obj == null)
		{
			// The raw Lua type of slot 1 picks the message. A table is reported as lacking the
			// member, and anything else, nil included, is reported as indexing a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OrderId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OrderId on a nil value");
			}
		}

		// This is reached only with a non-null object, and the field value is pushed as the one
		// result.
		LuaScriptMgr.Push(L, obj.OrderId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GoodsId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoodsId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoodsId on a nil value");
			}
		}

		// GoodsId is stored as an int by its setter, so Lua always reads back a whole number here.
		LuaScriptMgr.Push(L, obj.GoodsId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GoodsName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoodsName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoodsName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.GoodsName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GoodsDes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoodsDes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoodsDes on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.GoodsDes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalPrice(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TotalPrice");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TotalPrice on a nil value");
			}
		}

		// As with GoodsId, TotalPrice comes back as a whole number, because its setter drops any
		// fraction.
		LuaScriptMgr.Push(L, obj.TotalPrice);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Amount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Amount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Amount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Amount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Currency(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Currency");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Currency on a nil value");
			}
		}

		// Currency is pushed back as the string its setter stored from slot 3.
		LuaScriptMgr.Push(L, obj.Currency);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.UserId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NotifyUrl(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NotifyUrl");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NotifyUrl on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NotifyUrl);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CustomData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CustomData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CustomData on a nil value");
			}
		}

		// The other getters follow the same pattern: check slot 1, choose the error message, then
		// push the one field.
		LuaScriptMgr.Push(L, obj.CustomData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OrderId(IntPtr L)
	{
		// Setters repeat the getter's check on slot 1. They skip slot 2, which holds the field
		// name, and take the value from slot 3, following the object, key, value order of a Lua
		// assignment.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OrderId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OrderId on a nil value");
			}
		}

		// GetString converts slot 3 to a C# string before it is stored in OrderId.
		obj.OrderId = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GoodsId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoodsId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoodsId on a nil value");
			}
		}

		// The int cast truncates the Lua number toward zero: assigning 12.9 stores 12, and
		// assigning -3.7 stores -3.
		obj.GoodsId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GoodsName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoodsName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoodsName on a nil value");
			}
		}

		obj.GoodsName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GoodsDes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoodsDes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoodsDes on a nil value");
			}
		}

		obj.GoodsDes = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TotalPrice(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TotalPrice");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TotalPrice on a nil value");
			}
		}

		// TotalPrice goes through the same truncation, so a script assigning 6.5 stores 6, and the
		// fraction never reaches Pay or ToJson.
		obj.TotalPrice = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Amount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Amount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Amount on a nil value");
			}
		}

		// Amount is truncated in the same way. A number outside the int range gives an unspecified
		// result under C#'s default unchecked conversion.
		obj.Amount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Currency(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Currency");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Currency on a nil value");
			}
		}

		// Currency, UserId, NotifyUrl and CustomData are all string fields read from slot 3 with
		// GetString.
		obj.Currency = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UserId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserId on a nil value");
			}
		}

		obj.UserId = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NotifyUrl(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NotifyUrl");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NotifyUrl on a nil value");
			}
		}

		obj.NotifyUrl = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CustomData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CustomData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CustomData on a nil value");
			}
		}

		// This is the last of the ten setters. Each one returns 0 because an assignment gives no
		// value back to the script.
		obj.CustomData = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToJson(IntPtr L)
	{
		// ToJson needs exactly one argument, the object itself, so scripts call it as
		// params:ToJson().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads slot 1 as the PayParams receiver and checks it by its registered
		// type name.
		Valnerel.MangoSdk.PayParams obj = (Valnerel.MangoSdk.PayParams)LuaScriptMgr.GetNetObjectSelf(L, 1, "Valnerel.MangoSdk.PayParams");
		// The string built by PayParams.ToJson is pushed back as the single Lua result.
		string o = obj.ToJson();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
