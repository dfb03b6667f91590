/*
 * Exposes pureMVC.Notifier to Lua scripts: Register installs a constructor, a type query and
 * sendNotification under the Lua name pureMVC.Notifier, with no fields. Each callback reads its
 * arguments from the Lua stack, picks an overload by how many values are on it, and returns how
 * many results it pushed. Register must run on a Lua state before scripts there can call these
 * functions.
 */
using System;
using UnityEngine;
using LuaInterface;
public class pureMVC_NotifierWrap
{
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
                new LuaMethod("sendNotification", sendNotification),
                new LuaMethod("New", _CreatepureMVC_Notifier),
                new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
        };

        LuaScriptMgr.RegisterLib(L, "pureMVC.Notifier", typeof(pureMVC.Notifier), regs, fields, typeof(object));
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreatepureMVC_Notifier(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // New accepts no arguments, so any value on the stack, as in New(x), is reported as a Lua
        // error.
        if (count == 0)
        {
            pureMVC.Notifier obj = new pureMVC.Notifier();
            LuaScriptMgr.PushObject(L, obj);
            // One result, the new wrapped object, is left on the stack for the Lua caller.
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: pureMVC.Notifier.New");
        }

        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// The Type that GetClassType pushes, set once when the class is initialised.
    /// </summary>
    static Type classType = typeof(pureMVC.Notifier);

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int sendNotification(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Slot 1 holds the object itself, as in a colon call, so a count of 2 means only a name, 3
        // adds a body taken from any Lua value, and 4 adds a type string.
        if (count == 2)
        {
            pureMVC.Notifier obj = (pureMVC.Notifier)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Notifier");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            obj.sendNotification(arg0);
            // Returning 0 tells Lua that nothing was pushed back as a result.
            return 0;
        }
        else if (count == 3)
        {
            pureMVC.Notifier obj = (pureMVC.Notifier)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Notifier");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            object arg1 = LuaScriptMgr.GetVarObject(L, 3);
            obj.sendNotification(arg0, arg1);
            return 0;
        }
        else if (count == 4)
        {
            pureMVC.Notifier obj = (pureMVC.Notifier)LuaScriptMgr.GetNetObjectSelf(L, 1, "pureMVC.Notifier");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            object arg1 = LuaScriptMgr.GetVarObject(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            obj.sendNotification(arg0, arg1, arg2);
            return 0;
        }
        else
        {
            // Any other count, such as a call with no name (count 1), raises a Lua error naming
            // this method.
            LuaDLL.luaL_error(L, "invalid arguments to method: pureMVC.Notifier.sendNotification");
        }

        return 0;
    }
}
