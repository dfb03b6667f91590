/// <summary>
/// Makes UIExtDragDropItem visible to Lua: Register installs a library under that name, based on
/// MonoBehaviour and with no fields. Lua cannot construct instances, can fetch the cached
/// System.Type, and compares instances with Unity's object equality.
/// </summary>
public class UIExtDragDropItemWrap
{
	public UIExtDragDropItemWrap()
	{
	}
	static System.Type classType = typeof(UIExtDragDropItem);
	public static void Register(System.IntPtr L)
	{
		// Lua uses the __eq entry as the metamethod for == between two values.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUIExtDragDropItem),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UIExtDragDropItem", typeof(UIExtDragDropItem), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUIExtDragDropItem(System.IntPtr L)
	{
		// Calling New from Lua raises this Lua error instead of returning an object.
		LuaInterface.LuaDLL.luaL_error(L, "UIExtDragDropItem class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses Unity's overloaded ==. If neither argument is a UnityEngine.Object, both casts
		// give null and the result is true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
