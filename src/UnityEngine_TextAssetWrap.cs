/*
 * Gives Lua the text of a TextAsset through one read-only field. Its other lookups fall through to
 * the UnityEngine.Object registration named as the base.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Lua binding for UnityEngine.TextAsset, read-only: the text of a text asset.
/// </summary>
public class UnityEngine_TextAssetWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[0];

        LuaField[] fields = new LuaField[]
        {
            new LuaField("text", get_text, null),
        };

        LuaScriptMgr.RegisterLib(L, "UnityEngine.TextAsset", typeof(TextAsset), regs, fields, typeof(UnityEngine.Object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_text(IntPtr L)
    {
        TextAsset obj = (TextAsset)LuaScriptMgr.GetLuaObject(L, 1);

        // Raised when the first argument is not a bound object, such as nil.
        if (obj == null)
        {
            LuaDLL.luaL_error(L, "attempt to index text on a nil value");
        }

        LuaScriptMgr.Push(L, obj.text);
        return 1;
    }
}
