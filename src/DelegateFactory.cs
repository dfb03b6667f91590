/*
 * Turns a Lua function, plus an optional table passed as its first argument, into a compiled
 * delegate of a fixed .NET type. Each public method names one delegate type and forwards to
 * Create, which builds an expression tree. The tree boxes the delegate's parameters into an object
 * array and hands them to a Target instance, which calls the Lua function. For non-void types, the
 * first Lua result goes through Result to become the return value. Compiled delegates are kept in
 * one static dictionary keyed by type, function and table, which Clear empties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Makes delegates of the named types that call a Lua function with the delegate's arguments,
/// the table first when one is given, and return its first result where the type has one. The
/// same function, table and type give the same delegate until Clear.
/// </summary>
public static class DelegateFactory
{
    /// <summary>
    /// Keyed by delegate type, function and table, with null when there is no table. Tuple compares
    /// its items with their own Equals, so one function with and without a table gives two entries.
    /// Entries keep the function and table referenced until Clear. A repeated request returns the
    /// same instance, so a handler added with += can be taken off with -= by asking again. After
    /// Clear, a new request compiles a fresh delegate that is not equal to the old one, so -= with
    /// it removes nothing.
    /// </summary>
    static readonly Dictionary<Tuple<Type, LuaFunction, LuaTable>, Delegate> cache = new Dictionary<Tuple<Type, LuaFunction, LuaTable>, Delegate>();

    /// <summary>
    /// Holds what one delegate calls. Create bakes one instance into the compiled body as a
    /// constant, so it lives as long as that delegate does.
    /// </summary>
    class Target
    {
        readonly LuaFunction func;
        readonly LuaTable self;

        public Target(LuaFunction func, LuaTable self)
        {
            this.func = func;
            this.self = self;
        }

        public object[] Call(object[] args)
        {
            // With a table, the table goes ahead of the delegate's arguments: a call with (go,
            // true) reaches Lua as (self, go, true), which is what a function declared with ':'
            // expects. Without a table the arguments pass unchanged, and whatever the Lua call
            // returns goes back for Result.
            return self == null ? func.Call(args) : func.Call(new object[] { self }.Concat(args).ToArray());
        }
    }

    /// <summary>
    /// Converts the Lua results into the delegate's return type T. Only the first result counts. A
    /// null array, an empty one or a nil first value gives default(T): false for bool, 0 for
    /// numbers and null for references.
    /// </summary>
    static T Result<T>(object[] results)
    {
        object r = results == null || results.Length == 0 ? null : results[0];
        if (r == null)
            return default(T);
        // An enum is built from the number truncated toward zero, so 2.9 becomes the member whose
        // value is 2.
        if (r is double && typeof(T).IsEnum)
            return (T)Enum.ToObject(typeof(T), (long)(double)r);
        // Other numeric types go through Convert.ChangeType, which rounds instead, with midpoints
        // going to the even value: for an int, 2.5 gives 2 and 3.5 gives 4. For a bool, any
        // nonzero number gives true.
        if (r is double && typeof(T).IsPrimitive)
            return (T)Convert.ChangeType(r, typeof(T));
        // Anything else is cast as it stands. A value of another type therefore throws
        // InvalidCastException when the delegate is invoked, not when it is made.
        return (T)r;
    }

    /// <summary>
    /// Builds the delegate or reuses a cached one. A null function gives null and nothing is
    /// cached.
    /// </summary>
    static Delegate Create(Type type, LuaFunction func, LuaTable self)
    {
        if (func == null)
            return null;
        Tuple<Type, LuaFunction, LuaTable> key = Tuple.Create(type, func, self);
        Delegate d;
        if (cache.TryGetValue(key, out d))
            return d;
        // type must be a delegate type; its Invoke supplies the parameter list and the return type
        // that the lambda copies.
        MethodInfo invoke = type.GetMethod("Invoke");
        // One lambda parameter per Invoke parameter, with the same type and name.
        ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
        // Each argument is converted to object, so value types such as bool, float or Vector3 are
        // boxed into the array. A delegate with no parameters gets an empty array.
        Expression args = Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object))));
        // Target.Call is public on the nested class, so the default lookup by name finds it.
        Expression body = Expression.Call(Expression.Constant(new Target(func, self)), typeof(Target).GetMethod("Call"), args);
        // For void types the Lua results are dropped. Result is private and static, hence the
        // binding flags, and it is closed over the return type before the call is built.
        if (invoke.ReturnType != typeof(void))
            body = Expression.Call(typeof(DelegateFactory).GetMethod("Result", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(invoke.ReturnType), body);
        // Compiling is the costly step, which the cache spares for every repeated request with the
        // same key.
        d = Expression.Lambda(type, body, ps).Compile();
        cache[key] = d;
        return d;
    }

    /// <summary>
    /// Drops the cached delegates; those already handed out keep working where they were attached.
    /// </summary>
    public static void Clear()
    {
        cache.Clear();
    }

    /// <summary>
    /// Every public method below passes one fixed delegate type to Create and leaves the table null
    /// unless one is given. Each name spells its type with dots and generic arguments turned into
    /// underscores.
    /// </summary>
    public static Delegate Action_GameObject(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Action<GameObject>), func, self);
    }

    /// <summary>
    /// Action has no parameters, so Lua receives only the table, when one is given.
    /// </summary>
    public static Delegate Action(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(System.Action), func, self);
    }

    public static Delegate UnityEngine_Events_UnityAction(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UnityEngine.Events.UnityAction), func, self);
    }

    public static Delegate System_Reflection_MemberFilter(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(System.Reflection.MemberFilter), func, self);
    }

    public static Delegate System_Reflection_TypeFilter(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(System.Reflection.TypeFilter), func, self);
    }

    public static Delegate veltelix_OnConnected(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(veltelix.OnConnected), func, self);
    }

    public static Delegate veltelix_OnDisConnected(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(veltelix.OnDisConnected), func, self);
    }

    public static Delegate Action_SessionData(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Action<SessionData>), func, self);
    }

    public static Delegate veltelix_WWWRequested(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(veltelix.WWWRequested), func, self);
    }

    public static Delegate LoadedWWW(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(LoadedWWW), func, self);
    }

    public static Delegate veltelix_LoadedWS(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(veltelix.LoadedWS), func, self);
    }

    public static Delegate Action_AssetNode_bool(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Action<AssetNode, bool>), func, self);
    }

    /// <summary>
    /// Predicate&lt;string&gt; returns bool. A nil result gives false and a Lua boolean passes
    /// through. A number goes through Convert.ChangeType, so 0 gives false and any other number
    /// gives true.
    /// </summary>
    public static Delegate Predicate_string(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Predicate<string>), func, self);
    }

    public static Delegate Action_string(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Action<string>), func, self);
    }

    /// <summary>
    /// Comparison&lt;string&gt; returns int. A Lua result of -1.0 gives -1, while 0.5 rounds to
    /// even and gives 0, which a sort reads as equal.
    /// </summary>
    public static Delegate Comparison_string(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Comparison<string>), func, self);
    }

    public static Delegate System_Text_RegularExpressions_MatchEvaluator(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(System.Text.RegularExpressions.MatchEvaluator), func, self);
    }

    public static Delegate EventDelegate_Callback(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(EventDelegate.Callback), func, self);
    }

    public static Delegate UIEventListener_VoidDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIEventListener.VoidDelegate), func, self);
    }

    public static Delegate UIEventListener_BoolDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIEventListener.BoolDelegate), func, self);
    }

    public static Delegate UIEventListener_FloatDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIEventListener.FloatDelegate), func, self);
    }

    public static Delegate UIEventListener_VectorDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIEventListener.VectorDelegate), func, self);
    }

    public static Delegate UIEventListener_ObjectDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIEventListener.ObjectDelegate), func, self);
    }

    public static Delegate UIEventListener_KeyCodeDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIEventListener.KeyCodeDelegate), func, self);
    }

    public static Delegate Spine_AnimationState_StartEndDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Spine.AnimationState.StartEndDelegate), func, self);
    }

    public static Delegate Spine_AnimationState_EventDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Spine.AnimationState.EventDelegate), func, self);
    }

    public static Delegate Spine_AnimationState_CompleteDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Spine.AnimationState.CompleteDelegate), func, self);
    }

    public static Delegate Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate), func, self);
    }

    public static Delegate Spine_Unity_UpdateBonesDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Spine.Unity.UpdateBonesDelegate), func, self);
    }

    public static Delegate Spine_Unity_SkeletonRenderer_InstructionDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Spine.Unity.SkeletonRenderer.InstructionDelegate), func, self);
    }

    public static Delegate Camera_CameraCallback(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Camera.CameraCallback), func, self);
    }

    public static Delegate AudioClip_PCMReaderCallback(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(AudioClip.PCMReaderCallback), func, self);
    }

    public static Delegate AudioClip_PCMSetPositionCallback(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(AudioClip.PCMSetPositionCallback), func, self);
    }

    public static Delegate UIWidget_OnDimensionsChanged(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIWidget.OnDimensionsChanged), func, self);
    }

    public static Delegate UIWidget_OnPostFillCallback(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIWidget.OnPostFillCallback), func, self);
    }

    public static Delegate UIDrawCall_OnRenderCallback(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIDrawCall.OnRenderCallback), func, self);
    }

    public static Delegate UIWidget_HitCheck(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIWidget.HitCheck), func, self);
    }

    public static Delegate Application_LogCallback(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Application.LogCallback), func, self);
    }

    public static Delegate Application_AdvertisingIdentifierCallback(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Application.AdvertisingIdentifierCallback), func, self);
    }

    public static Delegate UICamera_GetKeyStateFunc(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UICamera.GetKeyStateFunc), func, self);
    }

    /// <summary>
    /// The result is a float, so a Lua number is narrowed by Convert.ChangeType: 0.25 stays 0.25,
    /// and nil gives 0.
    /// </summary>
    public static Delegate UICamera_GetAxisFunc(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UICamera.GetAxisFunc), func, self);
    }

    public static Delegate UICamera_OnScreenResize(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UICamera.OnScreenResize), func, self);
    }

    public static Delegate UICamera_OnCustomInput(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UICamera.OnCustomInput), func, self);
    }

    public static Delegate UICamera_VoidDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UICamera.VoidDelegate), func, self);
    }

    public static Delegate UICamera_BoolDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UICamera.BoolDelegate), func, self);
    }

    public static Delegate UICamera_FloatDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UICamera.FloatDelegate), func, self);
    }

    public static Delegate UICamera_VectorDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UICamera.VectorDelegate), func, self);
    }

    public static Delegate UICamera_ObjectDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UICamera.ObjectDelegate), func, self);
    }

    public static Delegate UICamera_KeyCodeDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UICamera.KeyCodeDelegate), func, self);
    }

    public static Delegate UICamera_MoveDelegate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UICamera.MoveDelegate), func, self);
    }

    public static Delegate UICamera_GetTouchCountCallback(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UICamera.GetTouchCountCallback), func, self);
    }

    public static Delegate UICamera_GetTouchCallback(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UICamera.GetTouchCallback), func, self);
    }

    public static Delegate Localization_LoadFunction(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Localization.LoadFunction), func, self);
    }

    public static Delegate Localization_OnLocalizeNotification(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Localization.OnLocalizeNotification), func, self);
    }

    public static Delegate UIToggle_Validate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIToggle.Validate), func, self);
    }

    public static Delegate UIProgressBar_OnDragFinished(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIProgressBar.OnDragFinished), func, self);
    }

    public static Delegate UIGrid_OnReposition(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIGrid.OnReposition), func, self);
    }

    public static Delegate Comparison_Transform(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(Comparison<Transform>), func, self);
    }

    public static Delegate UIInput_OnValidate(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIInput.OnValidate), func, self);
    }

    public static Delegate UIScrollView_OnDragNotification(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIScrollView.OnDragNotification), func, self);
    }

    public static Delegate veltelix_CallBack(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(veltelix.CallBack), func, self);
    }

    public static Delegate SpringPanel_OnFinished(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(SpringPanel.OnFinished), func, self);
    }

    public static Delegate UICenterOnChild_OnCenterCallback(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UICenterOnChild.OnCenterCallback), func, self);
    }

    public static Delegate UIPanel_OnGeometryUpdated(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIPanel.OnGeometryUpdated), func, self);
    }

    public static Delegate UIPanel_OnClippingMoved(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIPanel.OnClippingMoved), func, self);
    }

    public static Delegate UIWrapContent_OnInitializeItem(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIWrapContent.OnInitializeItem), func, self);
    }

    public static Delegate UIExtWrapContent_OnInitializeItem(LuaFunction func, LuaTable self = null)
    {
        return Create(typeof(UIExtWrapContent.OnInitializeItem), func, self);
    }
}
