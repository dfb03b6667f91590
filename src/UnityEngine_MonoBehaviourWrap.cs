using System;
using System.Collections;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Lua binding for UnityEngine.MonoBehaviour, the base that the component wraps name, so every
/// component can start a coroutine that a wrap hands out, and a script can name it to GetComponent.
/// </summary>
public class UnityEngine_MonoBehaviourWrap
{
    private static Type classType = typeof(MonoBehaviour);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("StartCoroutine", StartCoroutine),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[0];

        LuaScriptMgr.RegisterLib(L, "UnityEngine.MonoBehaviour", typeof(MonoBehaviour), regs, fields, typeof(Behaviour));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StartCoroutine(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MonoBehaviour obj = (MonoBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MonoBehaviour");
        IEnumerator arg0 = (IEnumerator)LuaScriptMgr.GetNetObject(L, 2, typeof(IEnumerator));
        Coroutine o = obj.StartCoroutine(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }
}
