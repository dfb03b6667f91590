/*
 * Exposes the static sorting helpers of AidSortingLayer to Lua under that name, with MonoBehaviour
 * as the base type and no fields. The helpers are static, so each callback reads its arguments
 * from slot 1 upward with no instance in front. It forwards them to the matching AidSortingLayer
 * method and pushes back at most one result. Most helpers take a GameObject first; the rest take a
 * layer name, an arbitrary value, or nothing. Numeric Lua arguments arrive as doubles and are cast
 * to int, while the SortingType argument is fetched as a C# object.
 */
using System;
using LuaInterface;

public class AidSortingLayerWrap
{
	private static Type classType = typeof(AidSortingLayer);

	public static void Register(IntPtr L)
	{
		// Twenty entries: seventeen AidSortingLayer helpers, followed by New, GetClassType and
		// __eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetSortingLayerNames", GetSortingLayerNames),
			new LuaMethod("GetSortingLayerIndex", GetSortingLayerIndex),
			new LuaMethod("GetSortingLayerName", GetSortingLayerName),
			new LuaMethod("GetSortingOrder", GetSortingOrder),
			new LuaMethod("GetRenderer", GetRenderer),
			new LuaMethod("GetRenderers", GetRenderers),
			new LuaMethod("SortingLayer", SortingLayer),
			new LuaMethod("SortingOrder", SortingOrder),
			new LuaMethod("ResetSortingOrder", ResetSortingOrder),
			new LuaMethod("GetSortedUIPanels", GetSortedUIPanels),
			new LuaMethod("GetRendererOrder", GetRendererOrder),
			new LuaMethod("SortRendererOrder", SortRendererOrder),
			new LuaMethod("SortUIPanelDepth", SortUIPanelDepth),
			new LuaMethod("SortUIWidgetDepth", SortUIWidgetDepth),
			new LuaMethod("GetMaxPanelOrder", GetMaxPanelOrder),
			new LuaMethod("GetMaxPanelDepth", GetMaxPanelDepth),
			new LuaMethod("GetMaxWidgetDepth", GetMaxWidgetDepth),
			new LuaMethod("New", _CreateAidSortingLayer),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "AidSortingLayer", typeof(AidSortingLayer), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAidSortingLayer(IntPtr L)
	{
		// Raises a Lua error; the helpers are reached through the class table, never through a
		// Lua-made instance.
		LuaDLL.luaL_error(L, "AidSortingLayer class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSortingLayerNames(IntPtr L)
	{
		// Takes no arguments, and the string array goes back to Lua through PushArray as one
		// value.
		LuaScriptMgr.CheckArgsCount(L, 0);
		string[] o = AidSortingLayer.GetSortingLayerNames();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSortingLayerIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 is read as a string, and the int that AidSortingLayer returns for it is pushed
		// back.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		int o = AidSortingLayer.GetSortingLayerIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSortingLayerName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		string o = AidSortingLayer.GetSortingLayerName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSortingOrder(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int o = AidSortingLayer.GetSortingOrder(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRenderer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The result is typed object, so it goes back through PushVarObject rather than a typed
		// Push.
		object o = AidSortingLayer.GetRenderer(arg0);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRenderers(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The whole object array is pushed as a single return value.
		object[] o = AidSortingLayer.GetRenderers(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortingLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Slot 2 is read as a string, and nothing is returned to Lua.
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		AidSortingLayer.SortingLayer(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortingOrder(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// GetNumber yields a double, and the int cast truncates toward zero, so 3.7 becomes 3 and
		// -2.5 becomes -2.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		AidSortingLayer.SortingOrder(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetSortingOrder(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Reads the same GameObject-and-int pair as SortingOrder, with the same truncation, but
		// calls ResetSortingOrder.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		AidSortingLayer.ResetSortingOrder(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSortedUIPanels(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The enum is fetched as a C# object through GetNetObject and then cast, rather than read
		// with GetNumber.
		AidSortingLayer.SortingType arg1 = (AidSortingLayer.SortingType)LuaScriptMgr.GetNetObject(L, 2, typeof(AidSortingLayer.SortingType));
		UIPanel[] o = AidSortingLayer.GetSortedUIPanels(arg0, arg1);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRendererOrder(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject accepts any Lua value and passes it on as object, so the argument is not
		// checked against a Unity type here.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		int o = AidSortingLayer.GetRendererOrder(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortRendererOrder(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Three arguments in order: the GameObject, an int truncated from the double, and a
		// boolean flag. SortUIPanelDepth and SortUIWidgetDepth read the same shape.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		AidSortingLayer.SortRendererOrder(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortUIPanelDepth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		AidSortingLayer.SortUIPanelDepth(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SortUIWidgetDepth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		AidSortingLayer.SortUIWidgetDepth(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxPanelOrder(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Each GetMax* call takes one GameObject and pushes one int.
		int o = AidSortingLayer.GetMaxPanelOrder(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxPanelDepth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int o = AidSortingLayer.GetMaxPanelDepth(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMaxWidgetDepth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int o = AidSortingLayer.GetMaxWidgetDepth(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		// A value that is not a Unity object becomes null through as, so two such values compare
		// equal under UnityEngine.Object's ==.
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
