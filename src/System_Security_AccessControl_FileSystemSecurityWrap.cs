/*
 * Exposes System.Security.AccessControl.FileSystemSecurity to Lua scripts through LuaInterface.
 * Register builds a table of named static callbacks and a table of property getters, then hands
 * both to LuaScriptMgr.RegisterLib under the type's full name. Each callback follows the Lua
 * C-function convention: it reads self at stack index 1 and any arguments after it, calls the
 * matching .NET member, pushes any result and returns how many values it pushed. The cached Type
 * is the only shared field. Scripts cannot build an instance, because New only raises a Lua error.
 */
using System;
using LuaInterface;

public class System_Security_AccessControl_FileSystemSecurityWrap
{
	public System_Security_AccessControl_FileSystemSecurityWrap(){}

	/// <summary>
	/// The Type pushed to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(System.Security.AccessControl.FileSystemSecurity);

	public static void Register(IntPtr L)
	{
		// Each entry pairs the name a Lua script calls with one of the static callbacks below. New
		// and GetClassType act on the type rather than on an instance.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AccessRuleFactory", AccessRuleFactory),
			new LuaMethod("AddAccessRule", AddAccessRule),
			new LuaMethod("RemoveAccessRule", RemoveAccessRule),
			new LuaMethod("RemoveAccessRuleAll", RemoveAccessRuleAll),
			new LuaMethod("RemoveAccessRuleSpecific", RemoveAccessRuleSpecific),
			new LuaMethod("ResetAccessRule", ResetAccessRule),
			new LuaMethod("SetAccessRule", SetAccessRule),
			new LuaMethod("AuditRuleFactory", AuditRuleFactory),
			new LuaMethod("AddAuditRule", AddAuditRule),
			new LuaMethod("RemoveAuditRule", RemoveAuditRule),
			new LuaMethod("RemoveAuditRuleAll", RemoveAuditRuleAll),
			new LuaMethod("RemoveAuditRuleSpecific", RemoveAuditRuleSpecific),
			new LuaMethod("SetAuditRule", SetAuditRule),
			new LuaMethod("New", _CreateSystem_Security_AccessControl_FileSystemSecurity),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry gives a getter and null in the setter slot, so these three properties are
		// exposed to Lua without setters.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("AccessRightType", get_AccessRightType, null),
			new LuaField("AccessRuleType", get_AccessRuleType, null),
			new LuaField("AuditRuleType", get_AuditRuleType, null),
		};

		// Registers under the dotted full type name. NativeObjectSecurity is passed as the base
		// type, which is the same type the NativeObjectSecurity wrapper registers, so that
		// registration is the parent of this one.
		LuaScriptMgr.RegisterLib(L, "System.Security.AccessControl.FileSystemSecurity", typeof(System.Security.AccessControl.FileSystemSecurity), regs, fields, typeof(System.Security.AccessControl.NativeObjectSecurity));
	}

	/// <summary>
	/// Bound as New. It raises a Lua error with a message instead of building an object, and the 0
	/// it returns means no values are pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSystem_Security_AccessControl_FileSystemSecurity(IntPtr L)
	{
		LuaDLL.luaL_error(L, "System.Security.AccessControl.FileSystemSecurity class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the cached Type for Lua code that needs the .NET Type object, and returns 1 for that
	/// single value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Reads AccessRightType from the instance in stack slot 1. When that slot gives no
	/// FileSystemSecurity, the Lua type at index 1 picks the error message: a table is reported as
	/// an unknown member name, and anything else as indexing a nil value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AccessRightType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The direct cast throws if slot 1 holds some other .NET type, so only a null result
		// reaches the check below.
		System.Security.AccessControl.FileSystemSecurity obj = (System.Security.AccessControl.FileSystemSecurity)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AccessRightType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AccessRightType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AccessRightType);
		return 1;
	}

	/// <summary>
	/// Uses the same lookup and the same choice of error message as get_AccessRightType, but reads
	/// AccessRuleType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AccessRuleType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Security.AccessControl.FileSystemSecurity obj = (System.Security.AccessControl.FileSystemSecurity)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AccessRuleType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AccessRuleType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AccessRuleType);
		return 1;
	}

	/// <summary>
	/// Uses the same lookup and the same choice of error message as get_AccessRightType, but reads
	/// AuditRuleType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AuditRuleType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Security.AccessControl.FileSystemSecurity obj = (System.Security.AccessControl.FileSystemSecurity)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AuditRuleType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AuditRuleType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AuditRuleType);
		return 1;
	}

	/// <summary>
	/// Expects exactly 7 stack values: self, then the six factory arguments in their .NET order.
	/// Slot 4 is read as a Lua boolean. Slots 5 to 7 are fetched through GetNetObject with their
	/// enum types and then cast. The AccessRule that comes back is pushed as a .NET object, giving
	/// one return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AccessRuleFactory(IntPtr L)
	{
		// Checks the argument count before any slot is read, so a call with too few or too many
		// values fails first.
		LuaScriptMgr.CheckArgsCount(L, 7);
		System.Security.AccessControl.FileSystemSecurity obj = (System.Security.AccessControl.FileSystemSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.FileSystemSecurity");
		System.Security.Principal.IdentityReference arg0 = (System.Security.Principal.IdentityReference)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.Principal.IdentityReference));
		// A Lua number is a double, so this cast truncates toward zero: 3.9 becomes an access mask
		// of 3, and -1.5 becomes -1.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		System.Security.AccessControl.InheritanceFlags arg3 = (System.Security.AccessControl.InheritanceFlags)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Security.AccessControl.InheritanceFlags));
		System.Security.AccessControl.PropagationFlags arg4 = (System.Security.AccessControl.PropagationFlags)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Security.AccessControl.PropagationFlags));
		System.Security.AccessControl.AccessControlType arg5 = (System.Security.AccessControl.AccessControlType)LuaScriptMgr.GetNetObject(L, 7, typeof(System.Security.AccessControl.AccessControlType));
		System.Security.AccessControl.AccessRule o = obj.AccessRuleFactory(arg0, arg1, arg2, arg3, arg4, arg5);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes two values, self and a FileSystemAccessRule. It pushes nothing, so the Lua call
	/// returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAccessRule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.FileSystemSecurity obj = (System.Security.AccessControl.FileSystemSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.FileSystemSecurity");
		System.Security.AccessControl.FileSystemAccessRule arg0 = (System.Security.AccessControl.FileSystemAccessRule)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.AccessControl.FileSystemAccessRule));
		obj.AddAccessRule(arg0);
		return 0;
	}

	/// <summary>
	/// Unlike the other access-rule mutators here, this one pushes the bool that the .NET call
	/// returns, so the script gets one value back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAccessRule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.FileSystemSecurity obj = (System.Security.AccessControl.FileSystemSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.FileSystemSecurity");
		System.Security.AccessControl.FileSystemAccessRule arg0 = (System.Security.AccessControl.FileSystemAccessRule)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.AccessControl.FileSystemAccessRule));
		bool o = obj.RemoveAccessRule(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Has the same two-value shape as AddAccessRule and forwards to RemoveAccessRuleAll, pushing
	/// no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAccessRuleAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.FileSystemSecurity obj = (System.Security.AccessControl.FileSystemSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.FileSystemSecurity");
		System.Security.AccessControl.FileSystemAccessRule arg0 = (System.Security.AccessControl.FileSystemAccessRule)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.AccessControl.FileSystemAccessRule));
		obj.RemoveAccessRuleAll(arg0);
		return 0;
	}

	/// <summary>
	/// Has the same two-value shape as AddAccessRule and forwards to RemoveAccessRuleSpecific,
	/// pushing no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAccessRuleSpecific(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.FileSystemSecurity obj = (System.Security.AccessControl.FileSystemSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.FileSystemSecurity");
		System.Security.AccessControl.FileSystemAccessRule arg0 = (System.Security.AccessControl.FileSystemAccessRule)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.AccessControl.FileSystemAccessRule));
		obj.RemoveAccessRuleSpecific(arg0);
		return 0;
	}

	/// <summary>
	/// Has the same two-value shape as AddAccessRule and forwards to ResetAccessRule, pushing no
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetAccessRule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.FileSystemSecurity obj = (System.Security.AccessControl.FileSystemSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.FileSystemSecurity");
		System.Security.AccessControl.FileSystemAccessRule arg0 = (System.Security.AccessControl.FileSystemAccessRule)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.AccessControl.FileSystemAccessRule));
		obj.ResetAccessRule(arg0);
		return 0;
	}

	/// <summary>
	/// Has the same two-value shape as AddAccessRule and forwards to SetAccessRule, pushing no
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAccessRule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.FileSystemSecurity obj = (System.Security.AccessControl.FileSystemSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.FileSystemSecurity");
		System.Security.AccessControl.FileSystemAccessRule arg0 = (System.Security.AccessControl.FileSystemAccessRule)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.AccessControl.FileSystemAccessRule));
		obj.SetAccessRule(arg0);
		return 0;
	}

	/// <summary>
	/// Mirrors AccessRuleFactory, with the same 7-value count and the same truncating int mask in
	/// slot 3. The differences are that slot 7 is read as AuditFlags and the pushed result is an
	/// AuditRule.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AuditRuleFactory(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 7);
		System.Security.AccessControl.FileSystemSecurity obj = (System.Security.AccessControl.FileSystemSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.FileSystemSecurity");
		System.Security.Principal.IdentityReference arg0 = (System.Security.Principal.IdentityReference)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.Principal.IdentityReference));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		System.Security.AccessControl.InheritanceFlags arg3 = (System.Security.AccessControl.InheritanceFlags)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Security.AccessControl.InheritanceFlags));
		System.Security.AccessControl.PropagationFlags arg4 = (System.Security.AccessControl.PropagationFlags)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Security.AccessControl.PropagationFlags));
		System.Security.AccessControl.AuditFlags arg5 = (System.Security.AccessControl.AuditFlags)LuaScriptMgr.GetNetObject(L, 7, typeof(System.Security.AccessControl.AuditFlags));
		System.Security.AccessControl.AuditRule o = obj.AuditRuleFactory(arg0, arg1, arg2, arg3, arg4, arg5);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes two values, self and a FileSystemAuditRule. It returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAuditRule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.FileSystemSecurity obj = (System.Security.AccessControl.FileSystemSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.FileSystemSecurity");
		System.Security.AccessControl.FileSystemAuditRule arg0 = (System.Security.AccessControl.FileSystemAuditRule)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.AccessControl.FileSystemAuditRule));
		obj.AddAuditRule(arg0);
		return 0;
	}

	/// <summary>
	/// Like RemoveAccessRule, this pushes the bool from the .NET call as its single return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAuditRule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.FileSystemSecurity obj = (System.Security.AccessControl.FileSystemSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.FileSystemSecurity");
		System.Security.AccessControl.FileSystemAuditRule arg0 = (System.Security.AccessControl.FileSystemAuditRule)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.AccessControl.FileSystemAuditRule));
		bool o = obj.RemoveAuditRule(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes two values, self and a FileSystemAuditRule, and forwards to RemoveAuditRuleAll with no
	/// result pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAuditRuleAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.FileSystemSecurity obj = (System.Security.AccessControl.FileSystemSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.FileSystemSecurity");
		System.Security.AccessControl.FileSystemAuditRule arg0 = (System.Security.AccessControl.FileSystemAuditRule)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.AccessControl.FileSystemAuditRule));
		obj.RemoveAuditRuleAll(arg0);
		return 0;
	}

	/// <summary>
	/// Takes two values, self and a FileSystemAuditRule, and forwards to RemoveAuditRuleSpecific
	/// with no result pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAuditRuleSpecific(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.FileSystemSecurity obj = (System.Security.AccessControl.FileSystemSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.FileSystemSecurity");
		System.Security.AccessControl.FileSystemAuditRule arg0 = (System.Security.AccessControl.FileSystemAuditRule)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.AccessControl.FileSystemAuditRule));
		obj.RemoveAuditRuleSpecific(arg0);
		return 0;
	}

	/// <summary>
	/// Takes two values, self and a FileSystemAuditRule, and forwards to SetAuditRule with no
	/// result pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAuditRule(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.FileSystemSecurity obj = (System.Security.AccessControl.FileSystemSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.FileSystemSecurity");
		System.Security.AccessControl.FileSystemAuditRule arg0 = (System.Security.AccessControl.FileSystemAuditRule)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.AccessControl.FileSystemAuditRule));
		obj.SetAuditRule(arg0);
		return 0;
	}
}
