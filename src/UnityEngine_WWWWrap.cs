/*
 * Exposes three read-only fields of a WWW object to Lua. Each getter takes the object through
 * Self, which raises an error naming the field when the first argument is not a bound object.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Lua binding for UnityEngine.WWW, read-only: what a finished request fetched, or its error.
/// </summary>
public class UnityEngine_WWWWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[0];

        LuaField[] fields = new LuaField[]
        {
            new LuaField("text", get_text, null),
            new LuaField("bytes", get_bytes, null),
            new LuaField("error", get_error, null),
        };

        LuaScriptMgr.RegisterLib(L, "UnityEngine.WWW", typeof(WWW), regs, fields, typeof(object));
    }

    static WWW Self(IntPtr L, string name)
    {
        WWW obj = (WWW)LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaDLL.luaL_error(L, "attempt to index " + name + " on a nil value");
        }

        return obj;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_text(IntPtr L)
    {
        LuaScriptMgr.Push(L, Self(L, "text").text);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_bytes(IntPtr L)
    {
        // The bytes go through PushArray rather than as one bound object. Every read of the field
        // does this again, so a script that uses the bytes more than once should keep them in a
        // local.
        LuaScriptMgr.PushArray(L, Self(L, "bytes").bytes);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_error(IntPtr L)
    {
        LuaScriptMgr.Push(L, Self(L, "error").error);
        return 1;
    }
}
