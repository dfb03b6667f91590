/// <summary>
/// Exposes AidInput to Lua. Register binds three functions under the name "AidInput", with no
/// fields and object as the base type. Each callback reads its arguments from the Lua stack L and
/// returns the number of values it pushed.
/// </summary>
public class AidInputWrap
{
	public AidInputWrap()
	{
	}

	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static System.Type classType = typeof(AidInput);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddCallbackValidate", AddCallbackValidate),
			new LuaMethod("New", _CreateAidInput),
			new LuaMethod("GetClassType", GetClassType),
		};



		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "AidInput", typeof(AidInput), regs, fields, typeof(object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateAidInput(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// New takes no arguments; any other stack size is reported as a Lua error.
		if (count == 0)
		{
			AidInput obj = new AidInput();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: AidInput.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddCallbackValidate(System.IntPtr L)
	{
		// Index 1 is the AidInput instance (the colon-call self), index 2 the UIInput, and index 3
		// any Lua value. The call returns 0 because nothing is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 3);
		AidInput obj = (AidInput)LuaScriptMgr.GetNetObjectSelf(L, 1, "AidInput");
		UIInput arg0 = (UIInput)LuaScriptMgr.GetUnityObject(L, 2, typeof(UIInput));
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.AddCallbackValidate(arg0, arg1);
		return 0;
	}
}
