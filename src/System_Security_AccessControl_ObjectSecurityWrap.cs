/*
 * Exposes the .NET ObjectSecurity API to Lua scripts through static callbacks. Each callback reads
 * its arguments off the Lua stack, calls the matching instance or static member, and pushes the
 * results back. Register must run first: it hands the method and field tables to
 * LuaScriptMgr.RegisterLib, and scripts reach these callbacks only through that registration. Each
 * member callback follows the same shape: check the argument count or stack height, fetch the
 * receiver from slot 1, convert the other slots, invoke the member, and return how many values it
 * pushed. The only shared state is the cached classType.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no instance state; the public constructor is empty and every callback is static.
/// </summary>
public class System_Security_AccessControl_ObjectSecurityWrap
{
	public System_Security_AccessControl_ObjectSecurityWrap()
	{
	}

	/// <summary>
	/// Cached Type object pushed by GetClassType; it is the same type that Register passes to
	/// RegisterLib.
	/// </summary>
	private static Type classType = typeof(System.Security.AccessControl.ObjectSecurity);

	/// <summary>
	/// Builds the name-to-callback table and the property table, then registers both as one library
	/// under the type's full dotted name. Each entry pairs a Lua-visible name with a static
	/// callback in this class, so renaming an entry changes what scripts must call.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Most names mirror ObjectSecurity members. "New" maps to a creator that only raises an
		// error, and "GetClassType" is a helper rather than an ObjectSecurity member.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("AccessRuleFactory", AccessRuleFactory),
			new LuaMethod("AuditRuleFactory", AuditRuleFactory),
			new LuaMethod("GetGroup", GetGroup),
			new LuaMethod("GetOwner", GetOwner),
			new LuaMethod("GetSecurityDescriptorBinaryForm", GetSecurityDescriptorBinaryForm),
			new LuaMethod("GetSecurityDescriptorSddlForm", GetSecurityDescriptorSddlForm),
			new LuaMethod("IsSddlConversionSupported", IsSddlConversionSupported),
			new LuaMethod("ModifyAccessRule", ModifyAccessRule),
			new LuaMethod("ModifyAuditRule", ModifyAuditRule),
			new LuaMethod("PurgeAccessRules", PurgeAccessRules),
			new LuaMethod("PurgeAuditRules", PurgeAuditRules),
			new LuaMethod("SetAccessRuleProtection", SetAccessRuleProtection),
			new LuaMethod("SetAuditRuleProtection", SetAuditRuleProtection),
			new LuaMethod("SetGroup", SetGroup),
			new LuaMethod("SetOwner", SetOwner),
			new LuaMethod("SetSecurityDescriptorBinaryForm", SetSecurityDescriptorBinaryForm),
			new LuaMethod("SetSecurityDescriptorSddlForm", SetSecurityDescriptorSddlForm),
			new LuaMethod("New", _CreateSystem_Security_AccessControl_ObjectSecurity),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each property entry supplies a getter and null for the setter, so no assignment callback
		// is registered for these names.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("AccessRightType", get_AccessRightType, null),
			new LuaField("AccessRuleType", get_AccessRuleType, null),
			new LuaField("AuditRuleType", get_AuditRuleType, null),
			new LuaField("AreAccessRulesCanonical", get_AreAccessRulesCanonical, null),
			new LuaField("AreAccessRulesProtected", get_AreAccessRulesProtected, null),
			new LuaField("AreAuditRulesCanonical", get_AreAuditRulesCanonical, null),
			new LuaField("AreAuditRulesProtected", get_AreAuditRulesProtected, null),
		};

		LuaScriptMgr.RegisterLib(L, "System.Security.AccessControl.ObjectSecurity", typeof(System.Security.AccessControl.ObjectSecurity), methods, fields, typeof(object));
	}

	/// <summary>
	/// ObjectSecurity is abstract, so there is no constructor to forward to; a script that calls
	/// New gets a Lua error instead of an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSystem_Security_AccessControl_ObjectSecurity(IntPtr L)
	{
		LuaDLL.luaL_error(L, "System.Security.AccessControl.ObjectSecurity class does not have a constructor function");
		// luaL_error raises a Lua error and does not return, so this return exists only to satisfy
		// the C# compiler.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes exactly one value, the cached Type, which is why the callback returns 1.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Property getter. The same pattern repeats for each getter below: slot 1 holds the receiver,
	/// and a null receiver is reported with one of two messages depending on what Lua passed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AccessRightType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A non-null object of some other type would make this cast throw InvalidCastException
		// before the null check is reached.
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)o;

		if (obj == null)
		{
			// The Lua type of slot 1 separates a table that lacks this member from a nil receiver,
			// so the message names the likely mistake.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				// Reached when slot 1 is a Lua table that did not resolve to an ObjectSecurity, so
				// the name is reported as unknown on that table.
				LuaDLL.luaL_error(L, "unknown member name AccessRightType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AccessRightType on a nil value");
			}
		}

		// Only reached with a non-null obj, because both error branches raise a Lua error.
		LuaScriptMgr.Push(L, obj.AccessRightType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AccessRuleType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)o;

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

		// Pushes the System.Type value from the AccessRuleType property.
		LuaScriptMgr.Push(L, obj.AccessRuleType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AuditRuleType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)o;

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

		// Pushes the System.Type value from the AuditRuleType property.
		LuaScriptMgr.Push(L, obj.AuditRuleType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AreAccessRulesCanonical(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AreAccessRulesCanonical");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AreAccessRulesCanonical on a nil value");
			}
		}

		// Pushes the boolean straight from the property; the property getters below do the same.
		LuaScriptMgr.Push(L, obj.AreAccessRulesCanonical);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AreAccessRulesProtected(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AreAccessRulesProtected");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AreAccessRulesProtected on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AreAccessRulesProtected);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AreAuditRulesCanonical(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AreAuditRulesCanonical");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AreAuditRulesCanonical on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AreAuditRulesCanonical);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AreAuditRulesProtected(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AreAuditRulesProtected");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AreAuditRulesProtected on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AreAuditRulesProtected);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AccessRuleFactory(IntPtr L)
	{
		// Seven slots are required: the receiver in slot 1, then the six factory parameters in
		// slots 2 to 7. A colon call such as obj:AccessRuleFactory(id, mask, inherited, iflags,
		// pflags, kind) supplies exactly that count.
		LuaScriptMgr.CheckArgsCount(L, 7);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
		System.Security.Principal.IdentityReference arg0 = (System.Security.Principal.IdentityReference)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.Principal.IdentityReference));
		// Slot 3 is the access mask, read as a Lua number and cast to int.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		// Enum arguments arrive boxed from GetNetObject, so each cast unboxes the value as its enum
		// type.
		System.Security.AccessControl.InheritanceFlags arg3 = (System.Security.AccessControl.InheritanceFlags)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Security.AccessControl.InheritanceFlags));
		System.Security.AccessControl.PropagationFlags arg4 = (System.Security.AccessControl.PropagationFlags)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Security.AccessControl.PropagationFlags));
		System.Security.AccessControl.AccessControlType arg5 = (System.Security.AccessControl.AccessControlType)LuaScriptMgr.GetNetObject(L, 7, typeof(System.Security.AccessControl.AccessControlType));
		// The factory only builds a rule object. The rule is not part of this ObjectSecurity until
		// it is passed to a call such as ModifyAccessRule.
		System.Security.AccessControl.AccessRule o = obj.AccessRuleFactory(arg0, arg1, arg2, arg3, arg4, arg5);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AuditRuleFactory(IntPtr L)
	{
		// Uses the same seven-slot layout as AccessRuleFactory, except that slot 7 carries
		// AuditFlags instead of AccessControlType.
		LuaScriptMgr.CheckArgsCount(L, 7);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
		System.Security.Principal.IdentityReference arg0 = (System.Security.Principal.IdentityReference)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.Principal.IdentityReference));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		System.Security.AccessControl.InheritanceFlags arg3 = (System.Security.AccessControl.InheritanceFlags)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Security.AccessControl.InheritanceFlags));
		System.Security.AccessControl.PropagationFlags arg4 = (System.Security.AccessControl.PropagationFlags)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Security.AccessControl.PropagationFlags));
		System.Security.AccessControl.AuditFlags arg5 = (System.Security.AccessControl.AuditFlags)LuaScriptMgr.GetNetObject(L, 7, typeof(System.Security.AccessControl.AuditFlags));
		System.Security.AccessControl.AuditRule o = obj.AuditRuleFactory(arg0, arg1, arg2, arg3, arg4, arg5);
		// The new audit rule goes back to Lua as a wrapped object; like AccessRuleFactory, this
		// does not add it to the object.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGroup(IntPtr L)
	{
		// Two slots are required: the receiver, and a System.Type that selects which identity form
		// GetGroup returns.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
		// GetTypeObject converts slot 2 into a System.Type, so scripts pass a type here rather
		// than an instance.
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
		System.Security.Principal.IdentityReference o = obj.GetGroup(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOwner(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
		// Same layout as GetGroup: slot 2 is the Type of identity wanted for the owner.
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
		System.Security.Principal.IdentityReference o = obj.GetOwner(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSecurityDescriptorBinaryForm(IntPtr L)
	{
		// Only the receiver is expected, because the wrapped method takes no parameters.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
		byte[] o = obj.GetSecurityDescriptorBinaryForm();
		// PushArray hands the descriptor bytes to Lua as an array value rather than through
		// PushObject.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSecurityDescriptorSddlForm(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
		// This AccessControlSections value chooses which parts of the descriptor are written into
		// the returned SDDL string.
		System.Security.AccessControl.AccessControlSections arg0 = (System.Security.AccessControl.AccessControlSections)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.AccessControl.AccessControlSections));
		string o = obj.GetSecurityDescriptorSddlForm(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSddlConversionSupported(IntPtr L)
	{
		// The method is static, so there is no receiver slot and the script must pass no
		// arguments, as in ObjectSecurity.IsSddlConversionSupported() with a dot.
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = System.Security.AccessControl.ObjectSecurity.IsSddlConversionSupported();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ModifyAccessRule(IntPtr L)
	{
		// Four slots are required, but only three are read: the receiver, the modification kind
		// and the rule. Slot 4 is never read, because the boolean for the out parameter is
		// produced by the call itself.
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
		System.Security.AccessControl.AccessControlModification arg0 = (System.Security.AccessControl.AccessControlModification)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.AccessControl.AccessControlModification));
		System.Security.AccessControl.AccessRule arg1 = (System.Security.AccessControl.AccessRule)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Security.AccessControl.AccessRule));
		bool arg2;
		// arg2 gets its value only from this call, through the out parameter.
		bool o = obj.ModifyAccessRule(arg0, arg1, out arg2);
		LuaScriptMgr.Push(L, o);
		// The results go back in order, the call's return value first and then the out flag, which
		// matches the return of 2. A script therefore receives two values, for example local ok,
		// flag = obj:ModifyAccessRule(kind, rule, nil).
		LuaScriptMgr.Push(L, arg2);
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ModifyAuditRule(IntPtr L)
	{
		// Uses the same four-slot layout and two-value result as ModifyAccessRule, with an
		// AuditRule in slot 3.
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
		System.Security.AccessControl.AccessControlModification arg0 = (System.Security.AccessControl.AccessControlModification)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.AccessControl.AccessControlModification));
		System.Security.AccessControl.AuditRule arg1 = (System.Security.AccessControl.AuditRule)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Security.AccessControl.AuditRule));
		bool arg2;
		bool o = obj.ModifyAuditRule(arg0, arg1, out arg2);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.Push(L, arg2);
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PurgeAccessRules(IntPtr L)
	{
		// Two slots are required: the receiver and the identity whose access rules are purged.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
		System.Security.Principal.IdentityReference arg0 = (System.Security.Principal.IdentityReference)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.Principal.IdentityReference));
		obj.PurgeAccessRules(arg0);
		// Returns 0 because the purge pushes nothing back to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PurgeAuditRules(IntPtr L)
	{
		// Same two-slot layout as PurgeAccessRules, applied to audit rules.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
		System.Security.Principal.IdentityReference arg0 = (System.Security.Principal.IdentityReference)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.Principal.IdentityReference));
		obj.PurgeAuditRules(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAccessRuleProtection(IntPtr L)
	{
		// Three slots are required: the receiver and two booleans. The booleans are passed through
		// in stack order, slot 2 first and slot 3 second.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetAccessRuleProtection(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAuditRuleProtection(IntPtr L)
	{
		// Same layout as SetAccessRuleProtection, applied to the audit rules.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetAuditRuleProtection(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGroup(IntPtr L)
	{
		// Two slots are required: the receiver and the identity to store as the group; nothing is
		// returned.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
		System.Security.Principal.IdentityReference arg0 = (System.Security.Principal.IdentityReference)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.Principal.IdentityReference));
		obj.SetGroup(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOwner(IntPtr L)
	{
		// Same two-slot layout as SetGroup, storing the identity as the owner instead.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
		System.Security.Principal.IdentityReference arg0 = (System.Security.Principal.IdentityReference)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.Principal.IdentityReference));
		obj.SetOwner(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSecurityDescriptorBinaryForm(IntPtr L)
	{
		// The overload is chosen by stack height, not by argument types. With a colon call,
		// obj:SetSecurityDescriptorBinaryForm(bytes) gives height 2 and picks the one-argument
		// overload; adding a sections value gives height 3 and picks the other.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
			// GetArrayNumber<byte> reads slot 2 as an array of numbers converted to bytes.
			byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
			obj.SetSecurityDescriptorBinaryForm(arg0);
			return 0;
		}
		else if (count == 3)
		{
			System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
			byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
			// In the three-slot form, slot 3 limits which descriptor sections the byte array is
			// applied to.
			System.Security.AccessControl.AccessControlSections arg1 = (System.Security.AccessControl.AccessControlSections)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Security.AccessControl.AccessControlSections));
			obj.SetSecurityDescriptorBinaryForm(arg0, arg1);
			return 0;
		}

		// Any other height falls through to this error, for example 1 when the byte array is
		// missing, or 4 or more.
		LuaDLL.luaL_error(L, "invalid arguments to method: System.Security.AccessControl.ObjectSecurity.SetSecurityDescriptorBinaryForm");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSecurityDescriptorSddlForm(IntPtr L)
	{
		// Uses the same height-based overload choice as SetSecurityDescriptorBinaryForm: height 2
		// passes the SDDL string alone, and height 3 adds the sections to apply.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
			// Slot 2 is read as a Lua string and handed to the wrapped method as the SDDL text.
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetSecurityDescriptorSddlForm(arg0);
			return 0;
		}
		else if (count == 3)
		{
			System.Security.AccessControl.ObjectSecurity obj = (System.Security.AccessControl.ObjectSecurity)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.Security.AccessControl.ObjectSecurity");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.Security.AccessControl.AccessControlSections arg1 = (System.Security.AccessControl.AccessControlSections)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Security.AccessControl.AccessControlSections));
			obj.SetSecurityDescriptorSddlForm(arg0, arg1);
			return 0;
		}

		// Any height other than 2 or 3 ends here with a Lua error naming the method.
		LuaDLL.luaL_error(L, "invalid arguments to method: System.Security.AccessControl.ObjectSecurity.SetSecurityDescriptorSddlForm");
		return 0;
	}
}
