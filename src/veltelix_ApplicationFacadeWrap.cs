/*
 * Exposes the application facade to Lua. GetInstance is static and takes no arguments. Init, Step
 * and Clear each expect the facade itself as their only argument, so Lua calls them with a colon
 * on an object from GetInstance or New. sendNotification picks one of four facade overloads by the
 * number and types of its stack arguments, and any other shape raises a Lua error.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for veltelix.ApplicationFacade, registered with pureMVC.Facade as its base so
/// inherited facade members resolve through it.
/// </summary>
public class veltelix_ApplicationFacadeWrap
{
    private static Type classType = typeof(veltelix.ApplicationFacade);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("GetInstance", GetInstance),
            new LuaMethod("Init", Init),
            new LuaMethod("Step", Step),
            new LuaMethod("Clear", Clear),
            new LuaMethod("sendNotification", sendNotification),
            new LuaMethod("New", _Createveltelix_ApplicationFacade),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[0];

        LuaScriptMgr.RegisterLib(L, "veltelix.ApplicationFacade", typeof(veltelix.ApplicationFacade), regs, fields, typeof(pureMVC.Facade));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _Createveltelix_ApplicationFacade(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // New builds a separate facade with the constructor, only when called with no arguments;
        // it does not go through GetInstance.
        if (count == 0)
        {
            veltelix.ApplicationFacade obj = new veltelix.ApplicationFacade();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.ApplicationFacade.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetInstance(IntPtr L)
    {
        // Takes zero arguments, so Lua calls it with a dot; the facade is pushed as a .NET object.
        LuaScriptMgr.CheckArgsCount(L, 0);
        veltelix.ApplicationFacade facade = veltelix.ApplicationFacade.GetInstance();
        LuaScriptMgr.PushObject(L, facade);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Init(IntPtr L)
    {
        // A count of exactly 1 means a colon call with nothing after the facade; Step and Clear
        // follow the same rule.
        LuaScriptMgr.CheckArgsCount(L, 1);
        veltelix.ApplicationFacade obj = (veltelix.ApplicationFacade)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ApplicationFacade");
        obj.Init();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Step(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        veltelix.ApplicationFacade obj = (veltelix.ApplicationFacade)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ApplicationFacade");
        obj.Step();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Clear(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        veltelix.ApplicationFacade obj = (veltelix.ApplicationFacade)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ApplicationFacade");
        obj.Clear();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int sendNotification(IntPtr L)
    {
        // The count includes the facade in slot 1: facade:sendNotification("x") gives 2,
        // facade:sendNotification("x", body) gives 3, and adding a type string gives 4.
        int count = LuaDLL.lua_gettop(L);

        // The string test runs before the INotification test, so with two arguments a string name
        // takes the first branch, and a notification object reaches the second branch only if it
        // does not pass as a string.
        if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(veltelix.ApplicationFacade), typeof(string)))
        {
            veltelix.ApplicationFacade obj = (veltelix.ApplicationFacade)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ApplicationFacade");
            string name = LuaScriptMgr.GetString(L, 2);
            obj.sendNotification(name);
            return 0;
        }
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(veltelix.ApplicationFacade), typeof(pureMVC.INotification)))
        {
            veltelix.ApplicationFacade obj = (veltelix.ApplicationFacade)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ApplicationFacade");
            pureMVC.INotification notification = (pureMVC.INotification)LuaScriptMgr.GetLuaObject(L, 2);
            obj.sendNotification(notification);
            return 0;
        }
        else if (count == 3)
        {
            veltelix.ApplicationFacade obj = (veltelix.ApplicationFacade)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ApplicationFacade");
            string name = LuaScriptMgr.GetLuaString(L, 2);
            object body = LuaScriptMgr.GetVarObject(L, 3);
            obj.sendNotification(name, body);
            return 0;
        }
        else if (count == 4)
        {
            veltelix.ApplicationFacade obj = (veltelix.ApplicationFacade)LuaScriptMgr.GetNetObjectSelf(L, 1, "veltelix.ApplicationFacade");
            string name = LuaScriptMgr.GetLuaString(L, 2);
            object body = LuaScriptMgr.GetVarObject(L, 3);
            string type = LuaScriptMgr.GetLuaString(L, 4);
            obj.sendNotification(name, body, type);
            return 0;
        }

        // Reached for one argument, for more than four, or for two arguments where the second is
        // neither a string nor a notification.
        LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.ApplicationFacade.sendNotification");
        return 0;
    }
}
