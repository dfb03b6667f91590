using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Lua binding for UnityEngine.GameObject, with the members scripts use to reach a scene object
/// and its components.
/// </summary>
public class UnityEngine_GameObjectWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("Find", Find),
            new LuaMethod("GetComponent", GetComponent),
        };

        LuaField[] fields = new LuaField[0];

        LuaScriptMgr.RegisterLib(L, "UnityEngine.GameObject", typeof(GameObject), regs, fields, typeof(UnityEngine.Object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Find(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        GameObject o = GameObject.Find(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetComponent(IntPtr L)
    {
        // Argument 1 is the GameObject and 2 the component's type, as X.GetClassType() gives it.
        LuaScriptMgr.CheckArgsCount(L, 2);
        GameObject obj = (GameObject)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameObject");
        Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
        Component o = obj.GetComponent(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
