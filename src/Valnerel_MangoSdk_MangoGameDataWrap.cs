/*
 * Lets Lua scripts create and use Valnerel.MangoSdk.MangoGameData objects through the LuaInterface
 * bridge. Register pairs each Lua-visible name with a static callback and passes the method and
 * field tables to LuaScriptMgr.RegisterLib. Each callback gets the raw Lua state, reads its inputs
 * from numbered stack slots, pushes any results, and returns how many values it pushed. Getters
 * and setters take the target instance from slot 1 and raise a Lua error when none is found there.
 * Setters take the new value from slot 3.
 */
using System;
using LuaInterface;

public class Valnerel_MangoSdk_MangoGameDataWrap
{
	/// <summary>
	/// Every member used by the bridge is static, so an instance of this wrapper holds no state.
	/// </summary>
	public Valnerel_MangoSdk_MangoGameDataWrap()
	{
	}

	/// <summary>
	/// The Type object is looked up once here and handed back to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(Valnerel.MangoSdk.MangoGameData);

	/// <summary>
	/// Lua code can reach MangoGameData under its full name only after this method has run on the
	/// given state.
	/// </summary>
	public static void Register(IntPtr L)
	{
        // Callable members: "New" builds an instance, "ToJson" serializes one, and "GetClassType"
        // returns the reflected type.
        LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ToJson", ToJson),
			new LuaMethod("New", _CreateValnerel_MangoSdk_MangoGameData),
			new LuaMethod("GetClassType", GetClassType),
		};

        // Each entry gives a member name, its getter, and its setter. The first four entries pass
        // null for the setter, so they are supplied with a getter only.
        LuaField[] fields = new LuaField[]
		{
			new LuaField("ENTER_GAME", get_ENTER_GAME, null),
			new LuaField("CREATE_ROLE", get_CREATE_ROLE, null),
			new LuaField("LEVEL_UP", get_LEVEL_UP, null),
			new LuaField("EXIT", get_EXIT, null),
			new LuaField("Type", get_Type, set_Type),
			new LuaField("RoleId", get_RoleId, set_RoleId),
			new LuaField("RoleName", get_RoleName, set_RoleName),
			new LuaField("RoleLevel", get_RoleLevel, set_RoleLevel),
			new LuaField("ZoneId", get_ZoneId, set_ZoneId),
			new LuaField("ZoneName", get_ZoneName, set_ZoneName),
			new LuaField("Balance", get_Balance, set_Balance),
			new LuaField("VipLevel", get_VipLevel, set_VipLevel),
			new LuaField("PartyName", get_PartyName, set_PartyName),
			new LuaField("RoleCreateTime", get_RoleCreateTime, set_RoleCreateTime),
			new LuaField("RoleLevelChangeTime", get_RoleLevelChangeTime, set_RoleLevelChangeTime),
		};

		// The type is registered under its full dotted name, and typeof(object) is passed as the
		// base type.
		LuaScriptMgr.RegisterLib(L, "Valnerel.MangoSdk.MangoGameData", typeof(Valnerel.MangoSdk.MangoGameData), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateValnerel_MangoSdk_MangoGameData(IntPtr L)
	{
		// lua_gettop returns the number of arguments on the stack, and New only accepts a call
		// with none.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			Valnerel.MangoSdk.MangoGameData obj = new Valnerel.MangoSdk.MangoGameData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Any other argument count lands here. For example, New(5) gives a count of 1 and raises
		// this error.
		LuaDLL.luaL_error(L, "invalid arguments to method: Valnerel.MangoSdk.MangoGameData.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// This pushes the cached Type, not a MangoGameData instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ENTER_GAME(IntPtr L)
	{
		// The value 1 is fixed in this wrapper and is not read from a MangoGameData instance.
		// CREATE_ROLE, LEVEL_UP and EXIT follow the same pattern with 2, 3 and 4.
		LuaScriptMgr.Push(L, 1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CREATE_ROLE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LEVEL_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, 3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EXIT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 4);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Type(IntPtr L)
	{
		// Slot 1 holds the object being indexed. The cast that follows only checks the type if
		// GetLuaObject returns something other than null.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		// A null target means slot 1 did not resolve to an instance. The error text is chosen from
		// the Lua type found in that slot.
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// If slot 1 is a plain Lua table, for example when the field is read on the class
			// table instead of an instance, the member is reported as unknown. Any other value
			// gets the nil-index message.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		}

		// The value is pushed as the single return of the property read.
		LuaScriptMgr.Push(L, target.Type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RoleId(IntPtr L)
	{
		// Each getter from here on uses the same slot-1 lookup and two-way error message as
		// get_Type, and differs only in the member it reads.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RoleId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RoleId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.RoleId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RoleName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RoleName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RoleName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.RoleName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RoleLevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RoleLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RoleLevel on a nil value");
			}
		}

		// RoleLevel is pushed as it is stored on the object.
		LuaScriptMgr.Push(L, target.RoleLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZoneId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ZoneId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ZoneId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.ZoneId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZoneName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ZoneName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ZoneName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.ZoneName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Balance(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Balance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Balance on a nil value");
			}
		}

		// Balance is pushed the same way as the other numeric fields.
		LuaScriptMgr.Push(L, target.Balance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_VipLevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name VipLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index VipLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.VipLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PartyName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PartyName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PartyName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.PartyName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RoleCreateTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RoleCreateTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RoleCreateTime on a nil value");
			}
		}

		// RoleCreateTime and RoleLevelChangeTime are read back from the long values written by
		// their setters.
		LuaScriptMgr.Push(L, target.RoleCreateTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RoleLevelChangeTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RoleLevelChangeTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RoleLevelChangeTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.RoleLevelChangeTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Type(IntPtr L)
	{
		// Setters resolve the target the same way as getters. The value to assign is read from
		// slot 3, and slot 2 is never read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		}

		// The (int) cast drops any fractional part, so a Lua value of 3.9 is stored as 3 and -2.7
		// as -2.
		target.Type = (int)LuaScriptMgr.GetNumber(L, 3);
        // Returning 0 tells Lua that an assignment produces no values.
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RoleId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RoleId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RoleId on a nil value");
			}
		}

		// String fields go through GetString instead of a numeric read and cast.
		target.RoleId = LuaScriptMgr.GetString(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RoleName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RoleName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RoleName on a nil value");
			}
		}

		target.RoleName = LuaScriptMgr.GetString(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RoleLevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RoleLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RoleLevel on a nil value");
			}
		}

		// This uses the same truncating int conversion as Type: a Lua value of 10.5 is stored as
		// level 10.
		target.RoleLevel = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ZoneId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ZoneId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ZoneId on a nil value");
			}
		}

		// ZoneId is numeric and converted to int, while ZoneName below goes through GetString.
		target.ZoneId = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ZoneName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ZoneName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ZoneName on a nil value");
			}
		}

		target.ZoneName = LuaScriptMgr.GetString(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Balance(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Balance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Balance on a nil value");
			}
		}

		// Balance is stored as an int, so any fractional part is dropped. For example, 99.99
		// becomes 99.
		target.Balance = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_VipLevel(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name VipLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index VipLevel on a nil value");
			}
		}

		// VipLevel uses the same truncating int conversion as the other numeric setters.
		target.VipLevel = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PartyName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PartyName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PartyName on a nil value");
			}
		}

		// PartyName is stored exactly as GetString returns it from slot 3.
		target.PartyName = LuaScriptMgr.GetString(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RoleCreateTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RoleCreateTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RoleCreateTime on a nil value");
			}
		}

		// The time fields are converted to long instead of int, so values above the int range are
		// not cut to 32 bits by the cast.
		target.RoleCreateTime = (long)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RoleLevelChangeTime(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Valnerel.MangoSdk.MangoGameData target = (Valnerel.MangoSdk.MangoGameData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RoleLevelChangeTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RoleLevelChangeTime on a nil value");
			}
		}

		// This uses the same long conversion as RoleCreateTime.
		target.RoleLevelChangeTime = (long)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToJson(IntPtr L)
	{
		// Exactly one argument is accepted, and it is the instance itself, so a call such as
		// data:ToJson() passes only data.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf takes the instance from slot 1 and is given the full type name, which
		// it uses when checking that argument.
		Valnerel.MangoSdk.MangoGameData obj = (Valnerel.MangoSdk.MangoGameData)LuaScriptMgr.GetNetObjectSelf(L, 1, "Valnerel.MangoSdk.MangoGameData");
		// The result of the object's own ToJson is pushed back to Lua as a single string.
		System.String o = obj.ToJson();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
