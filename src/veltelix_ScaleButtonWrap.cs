/// <summary>
/// Static Lua binding for veltelix.ScaleButton. It holds no per-call state, and every member is a
/// callback that takes the Lua state L.
/// </summary>
public class veltelix_ScaleButtonWrap {
	public veltelix_ScaleButtonWrap() {
	}
	/// <summary>
	/// The type object is cached once for the class and handed back unchanged by GetClassType, so
	/// Lua code can pass it wherever a System.Type is expected.
	/// </summary>
	private static System.Type classType = typeof(veltelix.ScaleButton);
	public static void Register(System.IntPtr L) {
		// Each name here is the key Lua code looks up on the class or an instance, so renaming a
		// string changes the Lua-visible API without touching the C# method. "New" is bound to a
		// function that only raises an error, and "__eq" is bound as the equality metamethod.
		LuaMethod[] methods = new LuaMethod[]{new LuaMethod("scaleButton", new LuaInterface.LuaCSFunction(scaleButton)), new LuaMethod("normalButton", new LuaInterface.LuaCSFunction(normalButton)), new LuaMethod("New", new LuaInterface.LuaCSFunction(_Createveltelix_ScaleButton)), new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)), new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq))};
		// Every entry pairs a getter with a setter, except isScale, which is given a null setter
		// so Lua can read it but no setter is registered for assignment. Adding a member to
		// ScaleButton needs a matching get_/set_ pair here and below.
		LuaField[] fields = new LuaField[]{new LuaField("target", new LuaInterface.LuaCSFunction(get_target), new LuaInterface.LuaCSFunction(set_target)), new LuaField("scale", new LuaInterface.LuaCSFunction(get_scale), new LuaInterface.LuaCSFunction(set_scale)), new LuaField("clickTarget", new LuaInterface.LuaCSFunction(get_clickTarget), new LuaInterface.LuaCSFunction(set_clickTarget)), new LuaField("clickMethod", new LuaInterface.LuaCSFunction(get_clickMethod), new LuaInterface.LuaCSFunction(set_clickMethod)), new LuaField("clickParam", new LuaInterface.LuaCSFunction(get_clickParam), new LuaInterface.LuaCSFunction(set_clickParam)), new LuaField("callBack", new LuaInterface.LuaCSFunction(get_callBack), new LuaInterface.LuaCSFunction(set_callBack)), new LuaField("clickCallBack", new LuaInterface.LuaCSFunction(get_clickCallBack), new LuaInterface.LuaCSFunction(set_clickCallBack)), new LuaField("downCallBack", new LuaInterface.LuaCSFunction(get_downCallBack), new LuaInterface.LuaCSFunction(set_downCallBack)), new LuaField("upCallBack", new LuaInterface.LuaCSFunction(get_upCallBack), new LuaInterface.LuaCSFunction(set_upCallBack)), new LuaField("sound", new LuaInterface.LuaCSFunction(get_sound), new LuaInterface.LuaCSFunction(set_sound)), new LuaField("isScale", new LuaInterface.LuaCSFunction(get_isScale), null)};
		// The library name, the bound type, both tables and the UnityEngine.MonoBehaviour base
		// type are passed together. This call must run before any Lua script touches
		// veltelix.ScaleButton.
		LuaScriptMgr.RegisterLib(L, "veltelix.ScaleButton", typeof(veltelix.ScaleButton), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _Createveltelix_ScaleButton(System.IntPtr L) {
		// luaL_error raises a Lua error and does not return, so any Lua call to ScaleButton.New
		// fails with this message. The return below only satisfies the C# signature.
		LuaInterface.LuaDLL.luaL_error(L, "veltelix.ScaleButton class does not have a constructor function");
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		// The return value of each callback is the count of results left on the Lua stack: 1 here
		// for the pushed type, and 0 in setters and void methods.
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_target(System.IntPtr L) {
		// Slot 1 holds the receiver of the field access, whether an instance or the class table.
		// The cast succeeds on null, so a missing object falls through to the null check rather
		// than throwing here.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		// This comparison uses Unity's overloaded equality, so
		// a destroyed button counts as null here as well as a missing one. A Lua table in slot 1
		// means the member was looked up on the class table rather than on an instance, which is
		// why the two messages differ.
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name target");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index target on a nil value");
			}
		}
		// Reached only with a live button, because per the Lua C API luaL_error raises a Lua error
		// and does not return. Push picks its overload for Unity objects.
		LuaScriptMgr.Push(L, button.target);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_scale(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name scale");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index scale on a nil value");
			}
		}
		// Only the numeric value is pushed, so a change made in Lua to the returned number does
		// not reach the button until it is assigned back through set_scale.
		LuaScriptMgr.Push(L, button.scale);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_clickTarget(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name clickTarget");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index clickTarget on a nil value");
			}
		}
		// Push is handed clickTarget in the same way as target, so a destroyed or unassigned
		// GameObject follows Push's Unity-object handling.
		LuaScriptMgr.Push(L, button.clickTarget);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_clickMethod(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name clickMethod");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index clickMethod on a nil value");
			}
		}
		LuaScriptMgr.Push(L, button.clickMethod);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_clickParam(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name clickParam");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index clickParam on a nil value");
			}
		}
		// clickParam and clickMethod are stored as strings and come back to Lua as strings.
		// set_clickMethod and set_clickParam fill them through GetString.
		LuaScriptMgr.Push(L, button.clickParam);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_callBack(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name callBack");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index callBack on a nil value");
			}
		}
		// Push picks its delegate overload.
		LuaScriptMgr.Push(L, button.callBack);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_clickCallBack(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name clickCallBack");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index clickCallBack on a nil value");
			}
		}
		// The EventDelegate getters go through PushObject, the general object path, unlike
		// callBack, which uses Push. Lua receives a handle to the same EventDelegate rather than a
		// callable Lua function.
		LuaScriptMgr.PushObject(L, button.clickCallBack);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_downCallBack(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name downCallBack");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index downCallBack on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, button.downCallBack);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_upCallBack(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name upCallBack");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index upCallBack on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, button.upCallBack);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_sound(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name sound");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index sound on a nil value");
			}
		}
		LuaScriptMgr.Push(L, button.sound);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isScale(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name isScale");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index isScale on a nil value");
			}
		}
		// isScale is exposed read-only, so this getter is the only way Lua sees it. Its value is
		// set inside ScaleButton, not through this binding.
		LuaScriptMgr.Push(L, button.isScale);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_target(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name target");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index target on a nil value");
			}
		}
		// The new value is read from slot 3, because an assignment passes the receiver, the field
		// name and then the value. GetUnityObject is asked for a GameObject, so the cast matches
		// the requested type.
		button.target = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_scale(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name scale");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index scale on a nil value");
			}
		}
		// GetNumber's result is narrowed to float before it is stored. For example, 1.5 is stored
		// exactly, but 0.1 becomes the nearest float, so reading it back may not match the Lua
		// number exactly.
		button.scale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_clickTarget(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name clickTarget");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index clickTarget on a nil value");
			}
		}
		button.clickTarget = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_clickMethod(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name clickMethod");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index clickMethod on a nil value");
			}
		}
		// The string is stored as given, and nothing here checks that it names a method on
		// clickTarget.
		button.clickMethod = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_clickParam(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name clickParam");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index clickParam on a nil value");
			}
		}
		button.clickParam = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_callBack(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name callBack");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index callBack on a nil value");
			}
		}
		// The value's Lua type picks the conversion. A Lua function is wrapped in a new delegate,
		// and anything else is handed to GetNetObject as an existing veltelix.CallBack.
		LuaInterface.LuaTypes valueType = LuaInterface.LuaDLL.lua_type(L, 3);
		if (valueType != LuaInterface.LuaTypes.LUA_TFUNCTION) {
			button.callBack = (veltelix.CallBack)LuaScriptMgr.GetNetObject(L, 3, typeof(veltelix.CallBack));
		} else {
			// The LuaFunction reference is captured by the closure below and lives as long as the
			// delegate that holds it.
			LuaInterface.LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Each assignment builds a fresh delegate and replaces the previous one rather than
			// combining with it. The wrapper calls the Lua function with no arguments and ignores
			// anything it returns.
			button.callBack = new veltelix.CallBack(() => {
				func.Call();
				return;
			} );
		}
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_clickCallBack(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name clickCallBack");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index clickCallBack on a nil value");
			}
		}
		// Only an object that GetNetObject can convert to EventDelegate is accepted here. A plain
		// Lua function has no wrapping path in this setter, unlike set_callBack.
		button.clickCallBack = (EventDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(EventDelegate));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_downCallBack(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name downCallBack");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index downCallBack on a nil value");
			}
		}
		// downCallBack is filled the same way as clickCallBack, by converting slot 3 to an
		// EventDelegate, so Lua must supply an already-built EventDelegate.
		button.downCallBack = (EventDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(EventDelegate));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_upCallBack(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name upCallBack");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index upCallBack on a nil value");
			}
		}
		// upCallBack is filled the same way as clickCallBack and downCallBack, so the three
		// EventDelegate fields accept the same kinds of value.
		button.upCallBack = (EventDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(EventDelegate));
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_sound(System.IntPtr L) {
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)luaObject;
		if (button == null) {
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name sound");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index sound on a nil value");
			}
		}
		// The value in slot 3 is converted to a bool by GetBoolean before it is stored.
		button.sound = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int scaleButton(System.IntPtr L) {
		// Exactly one argument is expected, the button itself, which matches a colon-style call
		// such as btn:scaleButton(). Passing extra arguments fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf receives the type name so that its error names veltelix.ScaleButton.
		// This path does not repeat the getters' class-table or nil split.
		veltelix.ScaleButton button = (veltelix.ScaleButton)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.ScaleButton");
		button.scaleButton();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int normalButton(System.IntPtr L) {
		// Like scaleButton, this accepts only the receiver and forwards to the C# method with no
		// parameters.
		LuaScriptMgr.CheckArgsCount(L, 1);
		veltelix.ScaleButton button = (veltelix.ScaleButton)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.ScaleButton");
		button.normalButton();
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast turns any value that is not a UnityEngine.Object into null rather than
		// throwing, so comparing with a non-Unity value does not raise an error.
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded equality is used here. A destroyed button compared with a nil or
		// non-Unity value yields true, because both sides count as null, and two distinct live
		// buttons yield false.
		bool isEqual = left == right;
		// The bool result is returned to Lua as the outcome of the equality test, with 1 reporting
		// that a single value was pushed.
		LuaScriptMgr.Push(L, isEqual);
		return 1;
	}
}
