/*
 * Exposes veltelix.Access to Lua under that name: each callback reads its arguments from the Lua
 * stack, calls Access and pushes any result, then returns how many values it pushed. WWWRequst is
 * static. RequestURL needs an existing instance in slot 1. New always fails, so instances have to
 * reach Lua some other way.
 */
using System;
using System.Collections;
using LuaInterface;

/// <summary>
/// Lua binding for veltelix.Access, registered as a library whose base type is MonoBehaviour, so
/// Lua sees it as a Unity component rather than a plain object.
/// </summary>
public class veltelix_AccessWrap
{
    private static Type classType = typeof(veltelix.Access);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("WWWRequst", WWWRequst),
            new LuaMethod("RequestURL", RequestURL),
            new LuaMethod("New", _Createveltelix_Access),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        LuaField[] fields = new LuaField[0];

        LuaScriptMgr.RegisterLib(L, "veltelix.Access", typeof(veltelix.Access), regs, fields, typeof(UnityEngine.MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _Createveltelix_Access(IntPtr L)
    {
        // luaL_error raises a Lua error, so no object is created here; the return statement only
        // satisfies the compiler.
        LuaDLL.luaL_error(L, "veltelix.Access class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int WWWRequst(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        string url = LuaScriptMgr.GetLuaString(L, 1);
        Action<string> callback = null;
        LuaTypes funcType = LuaDLL.lua_type(L, 2);

        // Anything other than a Lua function is converted as a .NET Action<string>; a Lua function
        // is wrapped instead, so Access can call either one the same way.
        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            callback = (Action<string>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<string>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
            // Each call of the wrapper pushes the string and calls the Lua function with that one
            // argument, on the state L captured when WWWRequst ran.
            callback = (param0) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                func.PCall(top, 1);
                func.EndPCall(top);
            };
        }

        IEnumerator result = veltelix.Access.WWWRequst(url, callback);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RequestURL(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 4);
        // Slot 1 holds the instance, so Lua calls this with a colon; slot 4 may be any Lua value
        // and is passed on as an object.
        veltelix.Access obj = (veltelix.Access)LuaScriptMgr.GetUnityObjectSelf(L, 1, "veltelix.Access");
        string url = LuaScriptMgr.GetLuaString(L, 2);
        LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
        object param = LuaScriptMgr.GetVarObject(L, 4);
        obj.RequestURL(url, func, param);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // The as casts turn non-Unity values into null, so two such values compare equal; Unity's
        // == also counts a destroyed object as equal to null.
        bool equal = left == right;
        LuaScriptMgr.Push(L, equal);
        return 1;
    }
}
