/*
 * Registers System.Security.AccessControl.NativeObjectSecurity with Lua as a bare type entry, with
 * only New and GetClassType and no fields. Its registration names CommonObjectSecurity as the
 * base, and the FileSystemSecurity wrapper names this type as its own base, which forms a chain.
 */
using System;
using LuaInterface;

public class System_Security_AccessControl_NativeObjectSecurityWrap
{
	public System_Security_AccessControl_NativeObjectSecurityWrap(){}

	static Type classType = typeof(System.Security.AccessControl.NativeObjectSecurity);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateSystem_Security_AccessControl_NativeObjectSecurity),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The field table is empty, so no properties of this type are exposed to Lua.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "System.Security.AccessControl.NativeObjectSecurity", typeof(System.Security.AccessControl.NativeObjectSecurity), regs, fields, typeof(System.Security.AccessControl.CommonObjectSecurity));
	}

	/// <summary>
	/// No instance can be created from Lua. The error message takes the place of construction, and
	/// nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSystem_Security_AccessControl_NativeObjectSecurity(IntPtr L)
	{
		LuaDLL.luaL_error(L, "System.Security.AccessControl.NativeObjectSecurity class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
