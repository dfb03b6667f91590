/*
 * Lets Lua call the static file helpers of veltelix.AidJson. Each callback checks its argument
 * count, reads string arguments from the stack, calls the matching static method and pushes its
 * result, if it has one.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for veltelix.AidJson's static file helpers; New works only with zero arguments.
/// </summary>
public class veltelix_AidJsonWrap
{
    private static Type classType = typeof(veltelix.AidJson);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("readJsonFromFile", readJsonFromFile),
            new LuaMethod("readContentFromFile", readContentFromFile),
            new LuaMethod("writeContentToFile", writeContentToFile),
            new LuaMethod("New", _Createveltelix_AidJson),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[0];

        LuaScriptMgr.RegisterLib(L, "veltelix.AidJson", typeof(veltelix.AidJson), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _Createveltelix_AidJson(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Any argument at all makes New fail: AidJson.New(x) raises the invalid-arguments error
        // instead of building an object.
        if (count == 0)
        {
            veltelix.AidJson obj = new veltelix.AidJson();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.AidJson.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int readJsonFromFile(IntPtr L)
    {
        // Use dot syntax only. A colon call adds the class table as a second argument, and the
        // count check of 1 then fails.
        LuaScriptMgr.CheckArgsCount(L, 1);
        string filename = LuaScriptMgr.GetLuaString(L, 1);
        SimpleJSON.JSONNode node = veltelix.AidJson.readJsonFromFile(filename);
        // The node is pushed as a .NET object with PushObject, not converted into Lua values.
        LuaScriptMgr.PushObject(L, node);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int readContentFromFile(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        string filename = LuaScriptMgr.GetLuaString(L, 1);
        string content = veltelix.AidJson.readContentFromFile(filename);
        LuaScriptMgr.Push(L, content);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int writeContentToFile(IntPtr L)
    {
        // File name comes first and content second. Nothing is pushed, so the Lua call returns no
        // values.
        LuaScriptMgr.CheckArgsCount(L, 2);
        string filename = LuaScriptMgr.GetLuaString(L, 1);
        string content = LuaScriptMgr.GetLuaString(L, 2);
        veltelix.AidJson.writeContentToFile(filename, content);
        return 0;
    }
}
