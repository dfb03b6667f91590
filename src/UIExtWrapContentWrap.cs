/*
 * Exposes the UIExtWrapContent component to Lua through LuaInterface's LuaScriptMgr. Register
 * builds one table of callable methods and one table of getter/setter pairs, then registers both
 * under the Lua name "UIExtWrapContent". Every callback takes the Lua state pointer, reads its
 * arguments by stack slot (slot 1 is the component, slot 3 the value in setters), and returns how
 * many results it pushed. Property callbacks share one guard that raises a Lua error when slot 1
 * does not resolve to a component. Method callbacks check the argument count, fetch the component
 * and forward the call unchanged. Register has to run before any Lua script looks up the name.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using LuaInterface;

/// <summary>
/// Static holder for the Lua callbacks. It keeps no per-call state apart from the cached Type
/// below.
/// </summary>
public class UIExtWrapContentWrap
{
	/// <summary>
	/// Cached once so that GetClassType can push the same Type object on every call.
	/// </summary>
	private static Type classType = typeof(UIExtWrapContent);

	/// <summary>
	/// Binds the method and field tables to the given Lua state. Each state that needs the type
	/// must get its own call.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The string in each entry is the name Lua code sees. "New" is routed to a callback that
		// only raises an error, so scripts cannot construct the component this way. "__eq"
		// installs the equality metamethod.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Start", Start),
			new LuaMethod("initXYCnt", initXYCnt),
			new LuaMethod("initMChildren", initMChildren),
			new LuaMethod("SortBasedOnScrollMovement", SortBasedOnScrollMovement),
			new LuaMethod("WrapContent", WrapContent),
			new LuaMethod("ResetChildPositions", ResetChildPositions),
			new LuaMethod("New", _CreateUIExtWrapContent),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Every one of the 14 entries supplies both a getter and a setter, so each listed member
		// is readable and writable from Lua. A member added to the component stays invisible to
		// Lua until it gets an entry here.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("itemHorizontalSize", get_itemHorizontalSize, set_itemHorizontalSize),
			new LuaField("itemVerticalSize", get_itemVerticalSize, set_itemVerticalSize),
			new LuaField("minVerticalIndex", get_minVerticalIndex, set_minVerticalIndex),
			new LuaField("maxVerticalIndex", get_maxVerticalIndex, set_maxVerticalIndex),
			new LuaField("minHorizontalIndex", get_minHorizontalIndex, set_minHorizontalIndex),
			new LuaField("maxHorizontalIndex", get_maxHorizontalIndex, set_maxHorizontalIndex),
			new LuaField("horizontalRightMoveDis", get_horizontalRightMoveDis, set_horizontalRightMoveDis),
			new LuaField("horizontalLeftMoveDis", get_horizontalLeftMoveDis, set_horizontalLeftMoveDis),
			new LuaField("verticalRightMoveDis", get_verticalRightMoveDis, set_verticalRightMoveDis),
			new LuaField("verticalLeftMoveDis", get_verticalLeftMoveDis, set_verticalLeftMoveDis),
			new LuaField("onInitializeItem", get_onInitializeItem, set_onInitializeItem),
			new LuaField("ifResetPosition", get_ifResetPosition, set_ifResetPosition),
			new LuaField("cullContent", get_cullContent, set_cullContent),
			new LuaField("notCreateNew", get_notCreateNew, set_notCreateNew),
		};

		// typeof(MonoBehaviour) is passed as the base type of the registered library, next to the
		// component type and the two tables.
		LuaScriptMgr.RegisterLib(L, "UIExtWrapContent", typeof(UIExtWrapContent), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIExtWrapContent(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UIExtWrapContent class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_itemHorizontalSize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		// A null here means slot 1 did not resolve to a component. The error text then depends on
		// what Lua actually passed.
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A Lua table in slot 1 gets "unknown member name". Any other value, such as nil, gets
			// the "attempt to index ... on a nil value" message, mirroring the error Lua itself
			// gives.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name itemHorizontalSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index itemHorizontalSize on a nil value");
			}
		}

		// Reached only when self is non-null, because the error calls above leave the function
		// through Lua's error mechanism.
		LuaScriptMgr.Push(L, self.itemHorizontalSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_itemVerticalSize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name itemVerticalSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index itemVerticalSize on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.itemVerticalSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_minVerticalIndex(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name minVerticalIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index minVerticalIndex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.minVerticalIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxVerticalIndex(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxVerticalIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxVerticalIndex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.maxVerticalIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_minHorizontalIndex(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name minHorizontalIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index minHorizontalIndex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.minHorizontalIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxHorizontalIndex(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxHorizontalIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxHorizontalIndex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.maxHorizontalIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_horizontalRightMoveDis(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name horizontalRightMoveDis");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index horizontalRightMoveDis on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.horizontalRightMoveDis);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_horizontalLeftMoveDis(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name horizontalLeftMoveDis");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index horizontalLeftMoveDis on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.horizontalLeftMoveDis);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_verticalRightMoveDis(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name verticalRightMoveDis");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index verticalRightMoveDis on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.verticalRightMoveDis);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_verticalLeftMoveDis(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name verticalLeftMoveDis");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index verticalLeftMoveDis on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.verticalLeftMoveDis);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onInitializeItem(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onInitializeItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onInitializeItem on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.onInitializeItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ifResetPosition(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ifResetPosition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ifResetPosition on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.ifResetPosition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cullContent(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cullContent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cullContent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.cullContent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_notCreateNew(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name notCreateNew");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index notCreateNew on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.notCreateNew);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_itemHorizontalSize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name itemHorizontalSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index itemHorizontalSize on a nil value");
			}
		}

		// The Lua number is cast to int, which drops the fraction toward zero. For example, 2.7
		// stores 2 and -2.7 stores -2.
		self.itemHorizontalSize = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_itemVerticalSize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name itemVerticalSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index itemVerticalSize on a nil value");
			}
		}

		self.itemVerticalSize = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_minVerticalIndex(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name minVerticalIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index minVerticalIndex on a nil value");
			}
		}

		self.minVerticalIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maxVerticalIndex(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxVerticalIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxVerticalIndex on a nil value");
			}
		}

		self.maxVerticalIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_minHorizontalIndex(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name minHorizontalIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index minHorizontalIndex on a nil value");
			}
		}

		self.minHorizontalIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maxHorizontalIndex(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxHorizontalIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxHorizontalIndex on a nil value");
			}
		}

		self.maxHorizontalIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_horizontalRightMoveDis(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name horizontalRightMoveDis");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index horizontalRightMoveDis on a nil value");
			}
		}

		self.horizontalRightMoveDis = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_horizontalLeftMoveDis(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name horizontalLeftMoveDis");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index horizontalLeftMoveDis on a nil value");
			}
		}

		self.horizontalLeftMoveDis = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_verticalRightMoveDis(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name verticalRightMoveDis");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index verticalRightMoveDis on a nil value");
			}
		}

		self.verticalRightMoveDis = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_verticalLeftMoveDis(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name verticalLeftMoveDis");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index verticalLeftMoveDis on a nil value");
			}
		}

		self.verticalLeftMoveDis = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onInitializeItem(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onInitializeItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onInitializeItem on a nil value");
			}
		}

		// Checked before any conversion because a Lua function cannot be cast to the delegate type
		// directly. It first has to be wrapped.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			// Any non-function value, including a delegate pushed earlier by the getter, is
			// converted by GetNetObject to the OnInitializeItem type.
			self.onInitializeItem = (UIExtWrapContent.OnInitializeItem)LuaScriptMgr.GetNetObject(L, 3, typeof(UIExtWrapContent.OnInitializeItem));
		}
		else
		{
			// A Lua function is wrapped in a C# lambda, so the component can invoke it like any
			// other delegate. The lambda keeps func and this call's L for later invocations.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			self.onInitializeItem = (param0, param1, param2, param3) =>
			{
				// BeginPCall returns the stack top recorded before the call. It is handed to PCall
				// and EndPCall so the stack can be restored afterwards.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				LuaScriptMgr.Push(L, param2);
				LuaScriptMgr.Push(L, param3);
				// Calls the Lua function with the four parameters pushed above, in the delegate's
				// parameter order.
				func.PCall(top, 4);
				// Closes the call started by BeginPCall using the recorded top, so each item
				// callback leaves the stack as it found it.
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ifResetPosition(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ifResetPosition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ifResetPosition on a nil value");
			}
		}

		// Reads slot 3 with GetBoolean and stores it.
		self.ifResetPosition = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cullContent(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cullContent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cullContent on a nil value");
			}
		}

		// Reads slot 3 with GetBoolean and stores it in cullContent.
		self.cullContent = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_notCreateNew(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		UIExtWrapContent self = (UIExtWrapContent)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name notCreateNew");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index notCreateNew on a nil value");
			}
		}

		// Reads slot 3 with GetBoolean and stores it in notCreateNew.
		self.notCreateNew = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Start(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The "UIExtWrapContent" string is the type name GetUnityObjectSelf receives along with
		// slot 1.
		UIExtWrapContent obj = (UIExtWrapContent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIExtWrapContent");
		obj.Start();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int initXYCnt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIExtWrapContent obj = (UIExtWrapContent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIExtWrapContent");
		obj.initXYCnt();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int initMChildren(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIExtWrapContent obj = (UIExtWrapContent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIExtWrapContent");
		obj.initMChildren();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortBasedOnScrollMovement(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIExtWrapContent obj = (UIExtWrapContent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIExtWrapContent");
		obj.SortBasedOnScrollMovement();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WrapContent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIExtWrapContent obj = (UIExtWrapContent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIExtWrapContent");
		// Read with GetBoolean and passed through unchanged as WrapContent's only parameter.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.WrapContent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetChildPositions(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIExtWrapContent obj = (UIExtWrapContent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIExtWrapContent");
		obj.ResetChildPositions();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" conversion turns anything that is not a UnityEngine.Object into null. So two
		// non-Unity arguments, or two nils, compare as equal.
		Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as Object;
		Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as Object;
		// Uses UnityEngine.Object's overloaded ==, which compares by Unity's rules and treats a
		// destroyed object as equal to null.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
