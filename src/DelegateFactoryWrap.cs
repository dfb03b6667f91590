/*
 * Makes the static delegate creators of DelegateFactory callable from Lua: Register pairs each
 * Lua-visible name with a static wrapper and installs the whole set as a library named
 * "DelegateFactory" in a given Lua state. Each creator wrapper counts the Lua arguments, takes a
 * Lua function from stack slot 1 and, when there are two arguments, a table from slot 2. It passes
 * them to the matching DelegateFactory overload and pushes the returned Delegate back as its
 * single result. Any other argument count raises a Lua error naming the method. Clear forwards to
 * DelegateFactory.Clear, GetClassType returns the factory's Type, and "New" only raises an error,
 * so Register must run on a state before scripts use any of these.
 */
using System;
using LuaInterface;
using Object = UnityEngine.Object;

public class DelegateFactoryWrap
{
	/// <summary>
	/// Holds DelegateFactory's Type, not this wrapper's, and is set once during type
	/// initialization, so GetClassType pushes the same Type object on every call.
	/// </summary>
	private static Type classType = typeof(DelegateFactory);
	/// <summary>
	/// Must run against a Lua state before any script refers to DelegateFactory. A wrapper that
	/// compiles but is left out of the regs array cannot be reached from Lua at all.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the string Lua scripts use with the static method that serves it. Most
		// strings equal the method name, but "New" maps to _CreateDelegateFactory. Renaming a
		// string changes the Lua-visible API with no compile error, and the error texts inside the
		// wrappers would then stop matching it.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Action_GameObject", Action_GameObject),
			new LuaMethod("Action", Action),
			new LuaMethod("UnityEngine_Events_UnityAction", UnityEngine_Events_UnityAction),
			new LuaMethod("System_Reflection_MemberFilter", System_Reflection_MemberFilter),
			new LuaMethod("System_Reflection_TypeFilter", System_Reflection_TypeFilter),
			new LuaMethod("veltelix_OnConnected", veltelix_OnConnected),
			new LuaMethod("veltelix_OnDisConnected", veltelix_OnDisConnected),
			new LuaMethod("Action_SessionData", Action_SessionData),
			new LuaMethod("veltelix_WWWRequested", veltelix_WWWRequested),
			new LuaMethod("LoadedWWW", LoadedWWW),
			new LuaMethod("veltelix_LoadedWS", veltelix_LoadedWS),
			new LuaMethod("Action_AssetNode_bool", Action_AssetNode_bool),
			new LuaMethod("Predicate_string", Predicate_string),
			new LuaMethod("Action_string", Action_string),
			new LuaMethod("Comparison_string", Comparison_string),
			new LuaMethod("System_Text_RegularExpressions_MatchEvaluator", System_Text_RegularExpressions_MatchEvaluator),
			new LuaMethod("EventDelegate_Callback", EventDelegate_Callback),
			new LuaMethod("UIEventListener_VoidDelegate", UIEventListener_VoidDelegate),
			new LuaMethod("UIEventListener_BoolDelegate", UIEventListener_BoolDelegate),
			new LuaMethod("UIEventListener_FloatDelegate", UIEventListener_FloatDelegate),
			new LuaMethod("UIEventListener_VectorDelegate", UIEventListener_VectorDelegate),
			new LuaMethod("UIEventListener_ObjectDelegate", UIEventListener_ObjectDelegate),
			new LuaMethod("UIEventListener_KeyCodeDelegate", UIEventListener_KeyCodeDelegate),
			new LuaMethod("Spine_AnimationState_StartEndDelegate", Spine_AnimationState_StartEndDelegate),
			new LuaMethod("Spine_AnimationState_EventDelegate", Spine_AnimationState_EventDelegate),
			new LuaMethod("Spine_AnimationState_CompleteDelegate", Spine_AnimationState_CompleteDelegate),
			new LuaMethod("Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate", Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate),
			new LuaMethod("Spine_Unity_UpdateBonesDelegate", Spine_Unity_UpdateBonesDelegate),
			new LuaMethod("Spine_Unity_SkeletonRenderer_InstructionDelegate", Spine_Unity_SkeletonRenderer_InstructionDelegate),
			new LuaMethod("Camera_CameraCallback", Camera_CameraCallback),
			new LuaMethod("AudioClip_PCMReaderCallback", AudioClip_PCMReaderCallback),
			new LuaMethod("AudioClip_PCMSetPositionCallback", AudioClip_PCMSetPositionCallback),
			new LuaMethod("UIWidget_OnDimensionsChanged", UIWidget_OnDimensionsChanged),
			new LuaMethod("UIWidget_OnPostFillCallback", UIWidget_OnPostFillCallback),
			new LuaMethod("UIDrawCall_OnRenderCallback", UIDrawCall_OnRenderCallback),
			new LuaMethod("UIWidget_HitCheck", UIWidget_HitCheck),
			new LuaMethod("Application_LogCallback", Application_LogCallback),
			new LuaMethod("Application_AdvertisingIdentifierCallback", Application_AdvertisingIdentifierCallback),
			new LuaMethod("UICamera_GetKeyStateFunc", UICamera_GetKeyStateFunc),
			new LuaMethod("UICamera_GetAxisFunc", UICamera_GetAxisFunc),
			new LuaMethod("UICamera_OnScreenResize", UICamera_OnScreenResize),
			new LuaMethod("UICamera_OnCustomInput", UICamera_OnCustomInput),
			new LuaMethod("UICamera_VoidDelegate", UICamera_VoidDelegate),
			new LuaMethod("UICamera_BoolDelegate", UICamera_BoolDelegate),
			new LuaMethod("UICamera_FloatDelegate", UICamera_FloatDelegate),
			new LuaMethod("UICamera_VectorDelegate", UICamera_VectorDelegate),
			new LuaMethod("UICamera_ObjectDelegate", UICamera_ObjectDelegate),
			new LuaMethod("UICamera_KeyCodeDelegate", UICamera_KeyCodeDelegate),
			new LuaMethod("UICamera_MoveDelegate", UICamera_MoveDelegate),
			new LuaMethod("UICamera_GetTouchCountCallback", UICamera_GetTouchCountCallback),
			new LuaMethod("UICamera_GetTouchCallback", UICamera_GetTouchCallback),
			new LuaMethod("Localization_LoadFunction", Localization_LoadFunction),
			new LuaMethod("Localization_OnLocalizeNotification", Localization_OnLocalizeNotification),
			new LuaMethod("UIToggle_Validate", UIToggle_Validate),
			new LuaMethod("UIProgressBar_OnDragFinished", UIProgressBar_OnDragFinished),
			new LuaMethod("UIGrid_OnReposition", UIGrid_OnReposition),
			new LuaMethod("Comparison_Transform", Comparison_Transform),
			new LuaMethod("UIInput_OnValidate", UIInput_OnValidate),
			new LuaMethod("UIScrollView_OnDragNotification", UIScrollView_OnDragNotification),
			new LuaMethod("veltelix_CallBack", veltelix_CallBack),
			new LuaMethod("SpringPanel_OnFinished", SpringPanel_OnFinished),
			new LuaMethod("UICenterOnChild_OnCenterCallback", UICenterOnChild_OnCenterCallback),
			new LuaMethod("UIPanel_OnGeometryUpdated", UIPanel_OnGeometryUpdated),
			new LuaMethod("UIPanel_OnClippingMoved", UIPanel_OnClippingMoved),
			new LuaMethod("UIWrapContent_OnInitializeItem", UIWrapContent_OnInitializeItem),
			new LuaMethod("UIExtWrapContent_OnInitializeItem", UIExtWrapContent_OnInitializeItem),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateDelegateFactory),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Installs the array under "DelegateFactory", so scripts call e.g.
		// DelegateFactory.Action(fn). The wrappers read the function from slot 1, so they expect
		// dot syntax. With DelegateFactory:Action(fn), Lua passes the library table first, giving
		// two arguments with the table in slot 1 and fn in slot 2.
		LuaScriptMgr.RegisterLib(L, "DelegateFactory", regs);
	}

    /// <summary>
    /// Serves the Lua name "New" and always raises a Lua error, so scripts cannot construct a
    /// DelegateFactory instance and reach only its static creators. The MonoPInvokeCallback
    /// attribute, repeated on every entry point, lets AOT runtimes generate a native-callable stub
    /// for a static method that Lua calls through a C function pointer.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDelegateFactory(IntPtr L)
	{
		// The C luaL_error does not return; it unwinds into the calling Lua code with this
		// message. The return 0 below only satisfies the int signature.
		LuaDLL.luaL_error(L, "DelegateFactory class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Takes no arguments and never looks at the stack, so extra Lua arguments are ignored here
	/// rather than rejected as in the creators.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type cached in classType instead of computing typeof on each call.
		LuaScriptMgr.Push(L, classType);
		// The return value tells Lua how many values on top of the stack are results, so it must
		// equal the number of pushes; here there is one.
		return 1;
	}

	/// <summary>
	/// Lua entry point for DelegateFactory.Action_GameObject, and the model for every creator
	/// below. One argument selects the one-parameter overload, two select the overload that also
	/// takes a LuaTable, and any other count, including zero, reaches the error at the end.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Action_GameObject(IntPtr L)
	{
		// At entry to a C function called from Lua, the stack frame holds only that call's
		// arguments, so lua_gettop equals the argument count. It is read once, before anything is
		// pushed, because a later push would raise it.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// Lua stack indices start at 1 for the first argument, so slot 1 is the function the
			// caller passed.
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Action_GameObject(arg0);
			// Push turns the returned System.Delegate into a Lua value on top of the stack. The
			// return 1 that follows makes it the call's only result.
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			// Slot 2 is read as a LuaTable and forwarded unchanged as the second argument, after
			// the function.
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.Action_GameObject(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		// Reached for 0 or for 3 or more arguments, so extras are rejected rather than ignored. An
		// explicit trailing nil counts toward lua_gettop: DelegateFactory.Action_GameObject(fn, t,
		// nil) has count 3 and lands here.
		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Action_GameObject");
		return 0;
	}

	/// <summary>
	/// Example for DelegateFactory.Action: Action(fn) has count 1 and takes the first branch,
	/// Action(fn, tbl) has count 2 and takes the second, and Action() has count 0 and raises the
	/// error below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Action(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Action(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			// The table is not checked here. Whatever GetLuaTable produced for slot 2 is what the
			// factory overload receives.
			Delegate arg2 = DelegateFactory.Action(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		// The message text is a fixed literal written per wrapper, not derived from the registered
		// name, so it must be edited by hand if the Lua name changes.
		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Action");
		return 0;
	}

	/// <summary>
	/// Same dispatch as Action_GameObject. The Lua name, the DelegateFactory method called in both
	/// branches and the error text must all name the same creator, because nothing in the code ties
	/// them together.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityEngine_Events_UnityAction(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UnityEngine_Events_UnityAction(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			// With colon syntax, DelegateFactory:UnityEngine_Events_UnityAction(fn), this branch
			// runs with the library table in slot 1 and fn in slot 2, so the arguments reach the
			// factory in swapped roles.
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UnityEngine_Events_UnityAction(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UnityEngine_Events_UnityAction");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.System_Reflection_MemberFilter. The wrapper does not inspect the
	/// Delegate it gets back; it pushes it as a plain System.Delegate whatever its concrete type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int System_Reflection_MemberFilter(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			// Slot 1 is read before the factory runs, so whatever GetLuaFunction yields for a
			// non-function value is exactly what the factory receives.
			Delegate arg1 = DelegateFactory.System_Reflection_MemberFilter(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.System_Reflection_MemberFilter(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.System_Reflection_MemberFilter");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.System_Reflection_TypeFilter. The one-argument test comes first,
	/// but the accepted counts 1 and 2 are disjoint, so the order of the branches does not affect
	/// the result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int System_Reflection_TypeFilter(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.System_Reflection_TypeFilter(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.System_Reflection_TypeFilter(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		// No stack slot is read on this path, so the error depends only on the argument count and
		// never on the argument types.
		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.System_Reflection_TypeFilter");
		return 0;
	}

	/// <summary>
	/// Builds a delegate through DelegateFactory.veltelix_OnConnected and hands it to Lua. This
	/// wrapper keeps no reference to the LuaFunction or to the result, so keeping the delegate
	/// alive is left to the caller or to DelegateFactory.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int veltelix_OnConnected(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.veltelix_OnConnected(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			// The function goes first and the table second, matching the arg0, arg1 order of the
			// two-parameter factory overload.
			Delegate arg2 = DelegateFactory.veltelix_OnConnected(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.veltelix_OnConnected");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.veltelix_OnDisConnected. Lua table keys are case-sensitive, so
	/// scripts must use the capital C exactly as registered.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int veltelix_OnDisConnected(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.veltelix_OnDisConnected(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.veltelix_OnDisConnected(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		// Example: veltelix_OnDisConnected(fn, tbl, extra) has lua_gettop 3, matches neither
		// branch and raises this error.
		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.veltelix_OnDisConnected");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.Action_SessionData. Nothing is pushed before a branch is chosen,
	/// so on the error path the stack still holds only the original arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Action_SessionData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Action_SessionData(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			// Only the overload choice differs from the branch above; the returned delegate is
			// pushed the same way in both cases.
			Delegate arg2 = DelegateFactory.Action_SessionData(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Action_SessionData");
		return 0;
	}

	/// <summary>
	/// Wraps DelegateFactory.veltelix_WWWRequested. On success it pushes exactly one value and
	/// returns 1; on failure it pushes nothing, in line with the return 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int veltelix_WWWRequested(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.veltelix_WWWRequested(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.veltelix_WWWRequested(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.veltelix_WWWRequested");
		return 0;
	}

	/// <summary>
	/// Unlike most neighbours, this Lua name has no prefix. It forwards to
	/// DelegateFactory.LoadedWWW, and the registration string, the method name and the error text
	/// all spell it the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadedWWW(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.LoadedWWW(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			// The LuaFunction comes from slot 1 in both branches. Only the presence of a second
			// argument switches to the table-taking overload.
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.LoadedWWW(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.LoadedWWW");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.veltelix_LoadedWS, following the same one-or-two-argument protocol
	/// as the creators above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int veltelix_LoadedWS(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// Example: DelegateFactory.veltelix_LoadedWS(onDone) has count 1, so this branch reads
			// onDone from slot 1, calls the one-parameter overload and pushes one result.
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.veltelix_LoadedWS(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.veltelix_LoadedWS(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.veltelix_LoadedWS");
		return 0;
	}

	/// <summary>
	/// Creates the delegate for DelegateFactory.Action_AssetNode_bool from a Lua function,
	/// optionally paired with a table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Action_AssetNode_bool(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Action_AssetNode_bool(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			// Example: Action_AssetNode_bool(onLoaded, owner) has count 2, so onLoaded is read
			// from slot 1, owner from slot 2, and both go to the two-parameter overload.
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.Action_AssetNode_bool(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Action_AssetNode_bool");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.Predicate_string. Any value the resulting delegate later returns
	/// is decided by DelegateFactory and the Lua function; this wrapper only carries the Delegate
	/// back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Predicate_string(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Predicate_string(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.Predicate_string(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Predicate_string");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.Action_string. In both accepted forms the function in slot 1 is
	/// required; only slot 2 is optional.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Action_string(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Action_string(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.Action_string(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Action_string");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.Comparison_string. Example: passing (cmp) gives count 1, while
	/// (cmp, nil) gives count 2, so the two-parameter overload runs with whatever GetLuaTable
	/// yields for nil.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Comparison_string(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Comparison_string(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.Comparison_string(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Comparison_string");
		return 0;
	}

	/// <summary>
	/// Forwards to DelegateFactory.System_Text_RegularExpressions_MatchEvaluator. The Lua name
	/// spells the namespace path with underscores instead of dots, and scripts must use that
	/// underscore spelling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int System_Text_RegularExpressions_MatchEvaluator(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.System_Text_RegularExpressions_MatchEvaluator(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.System_Text_RegularExpressions_MatchEvaluator(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		// The error text uses the same underscore spelling as the registered key.
		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.System_Text_RegularExpressions_MatchEvaluator");
		return 0;
	}

	/// <summary>
	/// Builds a delegate via DelegateFactory.EventDelegate_Callback. Its dispatch, pushes and
	/// return counts are the same as the other creators.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EventDelegate_Callback(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.EventDelegate_Callback(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			// The LuaTable is passed as a separate argument rather than bound into the LuaFunction
			// here; any pairing of the two happens inside the factory overload.
			Delegate arg2 = DelegateFactory.EventDelegate_Callback(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.EventDelegate_Callback");
		return 0;
	}

	/// <summary>
	/// First of the UIEventListener_ entry points (Void, Bool, Float, Vector, Object, KeyCode).
	/// Each is a separate Lua key bound to its own DelegateFactory method. This wrapper never
	/// checks which one a script should use, so picking the wrong key yields a different delegate
	/// rather than an error here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIEventListener_VoidDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIEventListener_VoidDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIEventListener_VoidDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIEventListener_VoidDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIEventListener_BoolDelegate, which accepts the same argument
	/// shapes as the Void variant above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIEventListener_BoolDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIEventListener_BoolDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			// Two arguments: the function from slot 1 and the table from slot 2 go to the
			// table-taking overload, and one Delegate comes back.
			Delegate arg2 = DelegateFactory.UIEventListener_BoolDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIEventListener_BoolDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIEventListener_FloatDelegate. With zero arguments the count is 0
	/// and the call fails with this method's name in the message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIEventListener_FloatDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIEventListener_FloatDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIEventListener_FloatDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIEventListener_FloatDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIEventListener_VectorDelegate. The count is fixed before any
	/// conversion, so pushing the result cannot change which branch ran.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIEventListener_VectorDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIEventListener_VectorDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIEventListener_VectorDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIEventListener_VectorDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIEventListener_ObjectDelegate. The Object alias at the top of the
	/// file does not affect this wrapper, which deals only in LuaFunction, LuaTable and Delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIEventListener_ObjectDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIEventListener_ObjectDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIEventListener_ObjectDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIEventListener_ObjectDelegate");
		return 0;
	}

	/// <summary>
	/// Last UIEventListener_ creator, forwarding to
	/// DelegateFactory.UIEventListener_KeyCodeDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIEventListener_KeyCodeDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIEventListener_KeyCodeDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIEventListener_KeyCodeDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		// Example: UIEventListener_KeyCodeDelegate(fn, tbl, 1) passes three values, so it lands
		// here and not in either branch.
		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIEventListener_KeyCodeDelegate");
		return 0;
	}

	/// <summary>
	/// First of the Spine_ entry points (StartEnd, Event and Complete for AnimationState, then the
	/// Spine_Unity ones). Each forwards to the DelegateFactory method of the same name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Spine_AnimationState_StartEndDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Spine_AnimationState_StartEndDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			// Two-argument form for Spine_AnimationState_StartEndDelegate: function in slot 1,
			// table in slot 2.
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.Spine_AnimationState_StartEndDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Spine_AnimationState_StartEndDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.Spine_AnimationState_EventDelegate. It returns 1 on either
	/// accepted path, so Lua always receives exactly one value on success.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Spine_AnimationState_EventDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Spine_AnimationState_EventDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.Spine_AnimationState_EventDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Spine_AnimationState_EventDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.Spine_AnimationState_CompleteDelegate, using the same argument
	/// handling as the two Spine creators above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Spine_AnimationState_CompleteDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Spine_AnimationState_CompleteDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.Spine_AnimationState_CompleteDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Spine_AnimationState_CompleteDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate. The whole
	/// nested path is flattened into one underscore-separated key, and both branches call the
	/// factory method with that same flattened name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.Spine_Unity_UpdateBonesDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Spine_Unity_UpdateBonesDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			// One argument: the LuaFunction alone goes to the single-parameter overload, and its
			// result is pushed as this call's only return value.
			Delegate arg1 = DelegateFactory.Spine_Unity_UpdateBonesDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.Spine_Unity_UpdateBonesDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Spine_Unity_UpdateBonesDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.Spine_Unity_SkeletonRenderer_InstructionDelegate, the last Spine_
	/// creator.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Spine_Unity_SkeletonRenderer_InstructionDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Spine_Unity_SkeletonRenderer_InstructionDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.Spine_Unity_SkeletonRenderer_InstructionDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Spine_Unity_SkeletonRenderer_InstructionDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.Camera_CameraCallback. The wrapper itself attaches the delegate to
	/// nothing; the script must assign the returned value wherever it is needed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Camera_CameraCallback(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Camera_CameraCallback(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.Camera_CameraCallback(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Camera_CameraCallback");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.AudioClip_PCMReaderCallback. It accepts only the function, or the
	/// function plus a table; other counts raise the error below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AudioClip_PCMReaderCallback(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.AudioClip_PCMReaderCallback(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.AudioClip_PCMReaderCallback(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.AudioClip_PCMReaderCallback");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.AudioClip_PCMSetPositionCallback, the companion AudioClip creator
	/// registered right after the reader one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AudioClip_PCMSetPositionCallback(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.AudioClip_PCMSetPositionCallback(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.AudioClip_PCMSetPositionCallback(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.AudioClip_PCMSetPositionCallback");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIWidget_OnDimensionsChanged, following the same
	/// one-or-two-argument dispatch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIWidget_OnDimensionsChanged(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIWidget_OnDimensionsChanged(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIWidget_OnDimensionsChanged(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIWidget_OnDimensionsChanged");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIWidget_OnPostFillCallback. Both branches end in a single Push,
	/// so the Lua caller receives one value either way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIWidget_OnPostFillCallback(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIWidget_OnPostFillCallback(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIWidget_OnPostFillCallback(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIWidget_OnPostFillCallback");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIDrawCall_OnRenderCallback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIDrawCall_OnRenderCallback(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIDrawCall_OnRenderCallback(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			// Example: UIDrawCall_OnRenderCallback(fn, ctx) has count 2, so ctx is read as a
			// LuaTable and passed after fn.
			Delegate arg2 = DelegateFactory.UIDrawCall_OnRenderCallback(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIDrawCall_OnRenderCallback");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIWidget_HitCheck. Like every creator, it does not call the Lua
	/// function; it only returns a delegate that DelegateFactory built around it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIWidget_HitCheck(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIWidget_HitCheck(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIWidget_HitCheck(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIWidget_HitCheck");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.Application_LogCallback. Registering the returned delegate with
	/// anything is left to the script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Application_LogCallback(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Application_LogCallback(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.Application_LogCallback(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Application_LogCallback");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.Application_AdvertisingIdentifierCallback, handled the same way as
	/// the other creators.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Application_AdvertisingIdentifierCallback(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Application_AdvertisingIdentifierCallback(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.Application_AdvertisingIdentifierCallback(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Application_AdvertisingIdentifierCallback");
		return 0;
	}

	/// <summary>
	/// First of the UICamera_ entry points. The Void, Bool, Float, Vector, Object and KeyCode names
	/// here are separate keys from the UIEventListener_ ones, and each forwards to its own
	/// DelegateFactory method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICamera_GetKeyStateFunc(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UICamera_GetKeyStateFunc(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UICamera_GetKeyStateFunc(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UICamera_GetKeyStateFunc");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UICamera_GetAxisFunc.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICamera_GetAxisFunc(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			// Count 1 path: only the function is available, so the overload without a table is
			// used.
			Delegate arg1 = DelegateFactory.UICamera_GetAxisFunc(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UICamera_GetAxisFunc(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UICamera_GetAxisFunc");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UICamera_OnScreenResize.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICamera_OnScreenResize(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UICamera_OnScreenResize(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UICamera_OnScreenResize(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UICamera_OnScreenResize");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UICamera_OnCustomInput.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICamera_OnCustomInput(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UICamera_OnCustomInput(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UICamera_OnCustomInput(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		// Example: UICamera_OnCustomInput() with no arguments has count 0 and raises this error
		// before any stack slot is read.
		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UICamera_OnCustomInput");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UICamera_VoidDelegate. Its Lua key differs from
	/// UIEventListener_VoidDelegate only by prefix, so a misspelt prefix reaches a different
	/// factory method without any error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICamera_VoidDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UICamera_VoidDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UICamera_VoidDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UICamera_VoidDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UICamera_BoolDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICamera_BoolDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UICamera_BoolDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UICamera_BoolDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UICamera_BoolDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UICamera_FloatDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICamera_FloatDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UICamera_FloatDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UICamera_FloatDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UICamera_FloatDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UICamera_VectorDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICamera_VectorDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UICamera_VectorDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UICamera_VectorDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UICamera_VectorDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UICamera_ObjectDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICamera_ObjectDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UICamera_ObjectDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UICamera_ObjectDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UICamera_ObjectDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UICamera_KeyCodeDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICamera_KeyCodeDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UICamera_KeyCodeDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UICamera_KeyCodeDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UICamera_KeyCodeDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UICamera_MoveDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICamera_MoveDelegate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UICamera_MoveDelegate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UICamera_MoveDelegate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UICamera_MoveDelegate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UICamera_GetTouchCountCallback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICamera_GetTouchCountCallback(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UICamera_GetTouchCountCallback(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UICamera_GetTouchCountCallback(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UICamera_GetTouchCountCallback");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UICamera_GetTouchCallback, the last UICamera_ creator.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICamera_GetTouchCallback(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UICamera_GetTouchCallback(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UICamera_GetTouchCallback(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UICamera_GetTouchCallback");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.Localization_LoadFunction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Localization_LoadFunction(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Localization_LoadFunction(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			// Two-argument form: the table in slot 2 is forwarded, not inspected, so an empty
			// table is passed on as it is.
			Delegate arg2 = DelegateFactory.Localization_LoadFunction(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Localization_LoadFunction");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.Localization_OnLocalizeNotification.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Localization_OnLocalizeNotification(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Localization_OnLocalizeNotification(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.Localization_OnLocalizeNotification(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Localization_OnLocalizeNotification");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIToggle_Validate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIToggle_Validate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIToggle_Validate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIToggle_Validate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIToggle_Validate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIProgressBar_OnDragFinished.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIProgressBar_OnDragFinished(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIProgressBar_OnDragFinished(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIProgressBar_OnDragFinished(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIProgressBar_OnDragFinished");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIGrid_OnReposition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIGrid_OnReposition(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIGrid_OnReposition(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIGrid_OnReposition(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIGrid_OnReposition");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.Comparison_Transform. Example: Comparison_Transform(cmp) has count
	/// 1 and pushes the one-parameter overload's result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Comparison_Transform(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.Comparison_Transform(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.Comparison_Transform(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.Comparison_Transform");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIInput_OnValidate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIInput_OnValidate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIInput_OnValidate(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIInput_OnValidate(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIInput_OnValidate");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIScrollView_OnDragNotification.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIScrollView_OnDragNotification(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIScrollView_OnDragNotification(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIScrollView_OnDragNotification(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIScrollView_OnDragNotification");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.veltelix_CallBack. Note the capital B in the registered key.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int veltelix_CallBack(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.veltelix_CallBack(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.veltelix_CallBack(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.veltelix_CallBack");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.SpringPanel_OnFinished.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpringPanel_OnFinished(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.SpringPanel_OnFinished(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.SpringPanel_OnFinished(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.SpringPanel_OnFinished");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UICenterOnChild_OnCenterCallback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UICenterOnChild_OnCenterCallback(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UICenterOnChild_OnCenterCallback(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UICenterOnChild_OnCenterCallback(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UICenterOnChild_OnCenterCallback");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIPanel_OnGeometryUpdated.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIPanel_OnGeometryUpdated(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIPanel_OnGeometryUpdated(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIPanel_OnGeometryUpdated(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIPanel_OnGeometryUpdated");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIPanel_OnClippingMoved.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIPanel_OnClippingMoved(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIPanel_OnClippingMoved(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIPanel_OnClippingMoved(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIPanel_OnClippingMoved");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIWrapContent_OnInitializeItem.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIWrapContent_OnInitializeItem(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIWrapContent_OnInitializeItem(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIWrapContent_OnInitializeItem(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIWrapContent_OnInitializeItem");
		return 0;
	}

	/// <summary>
	/// Entry for DelegateFactory.UIExtWrapContent_OnInitializeItem, the last delegate creator in
	/// the registration list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UIExtWrapContent_OnInitializeItem(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			Delegate arg1 = DelegateFactory.UIExtWrapContent_OnInitializeItem(arg0);
			LuaScriptMgr.Push(L, arg1);
			return 1;
		}
		else if (count == 2)
		{
			LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			Delegate arg2 = DelegateFactory.UIExtWrapContent_OnInitializeItem(arg0, arg1);
			LuaScriptMgr.Push(L, arg2);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DelegateFactory.UIExtWrapContent_OnInitializeItem");
		return 0;
	}

	/// <summary>
	/// Lua-facing Clear. It passes the expected count 0 to CheckArgsCount, then forwards to
	/// DelegateFactory.Clear and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// The count check runs before DelegateFactory.Clear, so the factory is touched only after
		// the argument check has run.
		LuaScriptMgr.CheckArgsCount(L, 0);
		DelegateFactory.Clear();
		// Returning 0 tells Lua this call yields no results, matching the fact that nothing was
		// pushed.
		return 0;
	}
}
