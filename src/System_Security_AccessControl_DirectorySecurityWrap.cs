/*
 * Exposes DirectorySecurity to Lua scripts, registered with FileSystemSecurity as its base type.
 * New picks a constructor by how many arguments the script passed.
 */
using System;
using LuaInterface;

public class System_Security_AccessControl_DirectorySecurityWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateSystem_Security_AccessControl_DirectorySecurity),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "System.Security.AccessControl.DirectorySecurity", typeof(System.Security.AccessControl.DirectorySecurity), regs, fields, typeof(System.Security.AccessControl.FileSystemSecurity));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSystem_Security_AccessControl_DirectorySecurity(IntPtr L)
	{
		// The argument count selects the overload. With no arguments it uses the parameterless
		// constructor. New("dir", sections) gives a count of 2 and uses the name-and-sections
		// constructor.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			System.Security.AccessControl.DirectorySecurity obj = new System.Security.AccessControl.DirectorySecurity();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			// The second argument must be an AccessControlSections value, unboxed from the object
			// GetNetObject returns.
			System.Security.AccessControl.AccessControlSections arg1 = (System.Security.AccessControl.AccessControlSections)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Security.AccessControl.AccessControlSections));
			System.Security.AccessControl.DirectorySecurity obj = new System.Security.AccessControl.DirectorySecurity(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any count other than 0 or 2, such as a single path argument, ends here with a Lua
			// error.
			return LuaDLL.luaL_error(L, "invalid arguments to method: System.Security.AccessControl.DirectorySecurity.New");
		}
	}

	/// <summary>
	/// GetClassType pushes this cached Type so scripts can pass it where a System.Type is expected.
	/// </summary>
	static Type classType = typeof(System.Security.AccessControl.DirectorySecurity);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

}
