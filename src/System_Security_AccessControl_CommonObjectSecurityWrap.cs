/*
 * Exposes CommonObjectSecurity to Lua scripts through LuaInterface. Register puts the callbacks in
 * a method table and passes it to LuaScriptMgr.RegisterLib under the full .NET type name, with
 * ObjectSecurity as the base type. Each callback reads its arguments from the Lua stack by
 * position, calls the matching .NET method and pushes the result. It then returns the number of
 * values pushed.
 */
using System;
using LuaInterface;

public class System_Security_AccessControl_CommonObjectSecurityWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetAccessRules", GetAccessRules),
			new LuaMethod("GetAuditRules", GetAuditRules),
			new LuaMethod("New", _CreateSystem_Security_AccessControl_CommonObjectSecurity),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// The fields array is empty, so only the four methods listed above are registered for this
		// type.
		LuaScriptMgr.RegisterLib(L, "System.Security.AccessControl.CommonObjectSecurity", typeof(System.Security.AccessControl.CommonObjectSecurity), regs, fields, typeof(System.Security.AccessControl.ObjectSecurity));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSystem_Security_AccessControl_CommonObjectSecurity(IntPtr L)
	{
		// New raises a Lua error instead of creating an object, so scripts can't build this type
		// through New.
		LuaDLL.luaL_error(L, "System.Security.AccessControl.CommonObjectSecurity class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(System.Security.AccessControl.CommonObjectSecurity);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAccessRules(IntPtr L)
	{
		// Exactly four stack values are required: the instance at index 1, then two booleans and a
		// Type, as a Lua call like obj:GetAccessRules(true, false, t) supplies.
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.Security.AccessControl.CommonObjectSecurity obj = (System.Security.AccessControl.CommonObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.CommonObjectSecurity");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		System.Type arg2 = LuaScriptMgr.GetTypeObject(L, 4);
		// The booleans go in stack order as includeExplicit and includeInherited, and arg2 is the
		// target type for the rules.
		System.Security.AccessControl.AuthorizationRuleCollection o = obj.GetAccessRules(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAuditRules(IntPtr L)
	{
		// Same stack layout as GetAccessRules: self, two booleans, then a Type.
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.Security.AccessControl.CommonObjectSecurity obj = (System.Security.AccessControl.CommonObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.CommonObjectSecurity");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		System.Type arg2 = LuaScriptMgr.GetTypeObject(L, 4);
		System.Security.AccessControl.AuthorizationRuleCollection o = obj.GetAuditRules(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

}
