/*
 * Registers List<string> with Lua as a class with one method and one read-only field. Each is a
 * callback that takes the list from the first Lua argument and pushes one result.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Lua binding for List&lt;string&gt;, as AssetManager.loadLuaModule hands it out: its Count and
/// its items by 0-based index, through get_Item.
/// </summary>
public class System_Collections_Generic_List_stringWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("get_Item", get_Item),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("Count", get_Count, null),
        };

        LuaScriptMgr.RegisterLib(L, "System.Collections.Generic.List_string", typeof(List<string>), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Count(IntPtr L)
    {
        List<string> obj = (List<string>)LuaScriptMgr.GetLuaObject(L, 1);

        // Raised, naming the field, when the first argument is not a bound object, as for an index
        // on nil.
        if (obj == null)
        {
            LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
        }

        LuaScriptMgr.Push(L, obj.Count);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Item(IntPtr L)
    {
        // Exactly two values are required, the list and the index, so scripts call
        // list:get_Item(i).
        LuaScriptMgr.CheckArgsCount(L, 2);
        List<string> obj = (List<string>)LuaScriptMgr.GetNetObjectSelf(L, 1, "List<string>");
        // The cast drops any fraction, so 1.9 reads item 1. An index outside 0 to Count-1 throws
        // ArgumentOutOfRangeException.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        LuaScriptMgr.Push(L, obj[arg0]);
        return 1;
    }
}
