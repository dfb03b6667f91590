/*
 * Exposes the static settings of GameFramework.Const to Lua scripts as a library registered under
 * the name "GameFramework.Const". Register must run against a Lua state before scripts use that
 * table. It pairs each field name with a getter that pushes the current static value and, for
 * writable fields, a setter that overwrites it. Every callback reads or writes the shared static
 * members of Const directly, so a change made from Lua is visible to C# code at once and the
 * reverse. Getters report one result, setters none, and "New" builds an instance only when called
 * with no arguments.
 */
using System;

using GameFramework;

using LuaInterface;




/// <summary>
/// Holds no per-instance state; all the callbacks below are static and operate on the static
/// members of GameFramework.Const, so instances of this class carry nothing.
/// </summary>
public class GameFramework_ConstWrap

{

    /// <summary>
    /// Empty constructor; nothing needs to be created here for the static callbacks to work.
    /// </summary>
    public GameFramework_ConstWrap()
    {

    }

    /// <summary>
    /// Computed once at type load and returned by GetClassType, so Lua receives the same
    /// System.Type object on every call.
    /// </summary>
    private static System.Type classType = typeof(GameFramework.Const);



    /// <summary>
    /// Builds the method and field tables and hands them to LuaScriptMgr in one call; the delegates
    /// listed here are the only entry points Lua gets into this class.
    /// </summary>
    public static void Register(System.IntPtr L)
    {

        // Methods callable on the library table: "New" maps to the zero-argument constructor
        // wrapper and "GetClassType" returns the cached Type.
        LuaMethod[] regs = new LuaMethod[]

		{

			new LuaMethod("New", _CreateGameFramework_Const),


			new LuaMethod("GetClassType", GetClassType),
     
		};



        // Each entry names a Lua-visible field, its getter and its setter; a null setter
        // (ExampleMode, AutoWrapMode, LuaBasePath, LuaWrapPath, WebUrl) registers no write
        // callback, so Lua can read those fields but is given no setter to change them.
        LuaField[] fields = new LuaField[]

		{

			new LuaField("ExampleMode", get_ExampleMode, null),


			new LuaField("AutoWrapMode", get_AutoWrapMode, null),


			new LuaField("DebugMode", get_DebugMode, set_DebugMode),


			new LuaField("UpdateMode", get_UpdateMode, set_UpdateMode),


			new LuaField("isRelease", get_isRelease, set_isRelease),


			new LuaField("showErrorOnScreen", get_showErrorOnScreen, set_showErrorOnScreen),


			new LuaField("showFrameRate", get_showFrameRate, set_showFrameRate),


			new LuaField("UsePbc", get_UsePbc, set_UsePbc),


			new LuaField("UseLpeg", get_UseLpeg, set_UseLpeg),


			new LuaField("UsePbLua", get_UsePbLua, set_UsePbLua),


			new LuaField("UseCJson", get_UseCJson, set_UseCJson),


			new LuaField("UseSproto", get_UseSproto, set_UseSproto),


			new LuaField("LuaEncode", get_LuaEncode, set_LuaEncode),


			new LuaField("TimerInterval", get_TimerInterval, set_TimerInterval),


			new LuaField("GameFrameRate", get_GameFrameRate, set_GameFrameRate),


			new LuaField("luaScripts", get_luaScripts, set_luaScripts),


			new LuaField("UserId", get_UserId, set_UserId),


			new LuaField("AppName", get_AppName, set_AppName),


			new LuaField("AppPrefix", get_AppPrefix, set_AppPrefix),


			new LuaField("SocketPort", get_SocketPort, set_SocketPort),


			new LuaField("SocketAddress", get_SocketAddress, set_SocketAddress),


			new LuaField("StreamFolder", get_StreamFolder, set_StreamFolder),


			new LuaField("VolatileFolder", get_VolatileFolder, set_VolatileFolder),


			new LuaField("LuaFolder", get_LuaFolder, set_LuaFolder),


			new LuaField("androidABPath", get_androidABPath, set_androidABPath),


			new LuaField("iOSABPath", get_iOSABPath, set_iOSABPath),


			new LuaField("pcABPath", get_pcABPath, set_pcABPath),


			new LuaField("ABSuffix", get_ABSuffix, set_ABSuffix),


			new LuaField("PrefabSuffix", get_PrefabSuffix, set_PrefabSuffix),


			new LuaField("AduioSubffix", get_AduioSubffix, set_AduioSubffix),


			new LuaField("AduioWavSubffix", get_AduioWavSubffix, set_AduioWavSubffix),


			new LuaField("AduioOggSubffix", get_AduioOggSubffix, set_AduioOggSubffix),


			new LuaField("EditorRscsPath", get_EditorRscsPath, set_EditorRscsPath),


			new LuaField("EditorAudioPath", get_EditorAudioPath, set_EditorAudioPath),


			new LuaField("LuaBasePath", get_LuaBasePath, null),


			new LuaField("LuaWrapPath", get_LuaWrapPath, null),


			new LuaField("WebUrl", get_WebUrl, null),
		};



        // The Lua name, the wrapped type, both tables and System.Object as the base type are
        // registered together; Lua code reaches these callbacks only after this call.
        LuaScriptMgr.RegisterLib(L, "GameFramework.Const", typeof(GameFramework.Const), regs, fields, typeof(System.Object));

    }



    /// <summary>
    /// The attribute marks the static method so it can be passed to native Lua as a callback under
    /// ahead-of-time compilation; every callback in this class carries it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]

    static int _CreateGameFramework_Const(IntPtr L)
    {

        // lua_gettop gives the number of values on the Lua stack, which for this call is the
        // number of arguments passed to New.
        int count = LuaDLL.lua_gettop(L);



        // Only the argument-free form is supported; for example Const.New() creates an object,
        // while Const.New(1) takes the error branch.
        if (count == 0)
        {

            GameFramework.Const obj = new GameFramework.Const();

            // PushObject puts the new object on the Lua stack and the return value 1 tells Lua
            // that one result was left there.
            LuaScriptMgr.PushObject(L, obj);

            return 1;

        }

        else

        {

            // Raises a Lua error with the method name so the script sees which call was rejected.
            LuaDLL.luaL_error(L, "invalid arguments to method: GameFramework.Const.New");

            return 0;

        }

    }





    /// <summary>
    /// Pushes the cached classType rather than calling typeof again, and reports one result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]

    static int GetClassType(IntPtr L)
    {

        LuaScriptMgr.Push(L, classType);

        return 1;

    }

    /// <summary>
    /// Each getter follows the same pattern: push the current static value, then return 1 as the
    /// count of values left for Lua; the value is read at call time, so Lua sees later changes made
    /// in C#.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ExampleMode(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.ExampleMode);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AutoWrapMode(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.AutoWrapMode);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DebugMode(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.DebugMode);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UpdateMode(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.UpdateMode);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isRelease(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.isRelease);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_showErrorOnScreen(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.showErrorOnScreen);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_showFrameRate(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.showFrameRate);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UsePbc(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.UsePbc);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UseLpeg(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.UseLpeg);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UsePbLua(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.UsePbLua);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UseCJson(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.UseCJson);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UseSproto(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.UseSproto);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuaEncode(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.LuaEncode);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TimerInterval(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.TimerInterval);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GameFrameRate(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.GameFrameRate);
        return 1;
    }

    /// <summary>
    /// luaScripts is an array of UnityEngine.TextAsset, so it goes through PushArray instead of
    /// Push; the matching setter below reads it back with GetArrayObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_luaScripts(IntPtr L)
    {
        // The array pushed here is the one currently stored in Const.luaScripts at the moment of
        // the call.
        LuaScriptMgr.PushArray(L, GameFramework.Const.luaScripts);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UserId(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.UserId);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AppName(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.AppName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AppPrefix(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.AppPrefix);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SocketPort(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.SocketPort);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SocketAddress(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.SocketAddress);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StreamFolder(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.StreamFolder);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_VolatileFolder(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.VolatileFolder);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuaFolder(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.LuaFolder);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_androidABPath(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.androidABPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_iOSABPath(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.iOSABPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_pcABPath(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.pcABPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ABSuffix(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.ABSuffix);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PrefabSuffix(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.PrefabSuffix);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AduioSubffix(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.AduioSubffix);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AduioWavSubffix(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.AduioWavSubffix);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AduioOggSubffix(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.AduioOggSubffix);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EditorRscsPath(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.EditorRscsPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EditorAudioPath(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.EditorAudioPath);
        return 1;
    }

    /// <summary>
    /// LuaBasePath, LuaWrapPath and WebUrl end the getter list with no matching setters; their
    /// registrations pass null for the write side.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuaBasePath(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.LuaBasePath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuaWrapPath(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.LuaWrapPath);
        return 1;
    }

    /// <summary>
    /// Last getter; from here on the callbacks are setters that write into Const and return 0
    /// because they leave no results for Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WebUrl(IntPtr L)
    {
        LuaScriptMgr.Push(L, GameFramework.Const.WebUrl);
        return 1;
    }

    /// <summary>
    /// Setters read the new value from stack slot 3, which in a Lua field assignment handled
    /// through a (table, key, value) metamethod call holds the assigned value; slots 1 and 2 are
    /// not read.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_DebugMode(IntPtr L)
    {
        // The boolean setters (DebugMode through LuaEncode) each convert slot 3 with GetBoolean
        // and store it straight into the static field with no further check.
        GameFramework.Const.DebugMode = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_UpdateMode(IntPtr L)
    {
        GameFramework.Const.UpdateMode = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_isRelease(IntPtr L)
    {
        GameFramework.Const.isRelease = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_showErrorOnScreen(IntPtr L)
    {
        GameFramework.Const.showErrorOnScreen = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_showFrameRate(IntPtr L)
    {
        GameFramework.Const.showFrameRate = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_UsePbc(IntPtr L)
    {
        GameFramework.Const.UsePbc = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_UseLpeg(IntPtr L)
    {
        GameFramework.Const.UseLpeg = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_UsePbLua(IntPtr L)
    {
        GameFramework.Const.UsePbLua = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_UseCJson(IntPtr L)
    {
        GameFramework.Const.UseCJson = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_UseSproto(IntPtr L)
    {
        GameFramework.Const.UseSproto = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_LuaEncode(IntPtr L)
    {
        GameFramework.Const.LuaEncode = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    /// <summary>
    /// TimerInterval, GameFrameRate and SocketPort are ints on the C# side while Lua numbers arrive
    /// as double.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TimerInterval(IntPtr L)
    {
        // The (int) cast truncates toward zero, so assigning 16.9 from Lua stores 16 and assigning
        // -2.5 stores -2.
        GameFramework.Const.TimerInterval = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_GameFrameRate(IntPtr L)
    {
        // Same truncation as TimerInterval; a Lua value of 60.0 stores 60, and 59.99 stores 59.
        GameFramework.Const.GameFrameRate = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_luaScripts(IntPtr L)
    {
        // Replaces the whole static array with the array read from slot 3, converted to TextAsset
        // elements; no existing elements are kept.
        GameFramework.Const.luaScripts = LuaScriptMgr.GetArrayObject<UnityEngine.TextAsset>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_UserId(IntPtr L)
    {
        // String setters (UserId through EditorAudioPath) take slot 3 through GetString and
        // overwrite the static field outright.
        GameFramework.Const.UserId = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_AppName(IntPtr L)
    {
        GameFramework.Const.AppName = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_AppPrefix(IntPtr L)
    {
        GameFramework.Const.AppPrefix = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_SocketPort(IntPtr L)
    {
        // Port values from Lua are truncated the same way as the other int fields before being
        // stored, so 8080.7 becomes 8080.
        GameFramework.Const.SocketPort = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_SocketAddress(IntPtr L)
    {
        GameFramework.Const.SocketAddress = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_StreamFolder(IntPtr L)
    {
        GameFramework.Const.StreamFolder = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_VolatileFolder(IntPtr L)
    {
        GameFramework.Const.VolatileFolder = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_LuaFolder(IntPtr L)
    {
        GameFramework.Const.LuaFolder = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_androidABPath(IntPtr L)
    {
        // The three platform bundle paths (android, iOS, pc) each have their own static field and
        // their own setter, so changing one leaves the other two unchanged.
        GameFramework.Const.androidABPath = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_iOSABPath(IntPtr L)
    {
        GameFramework.Const.iOSABPath = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_pcABPath(IntPtr L)
    {
        GameFramework.Const.pcABPath = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ABSuffix(IntPtr L)
    {
        GameFramework.Const.ABSuffix = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_PrefabSuffix(IntPtr L)
    {
        GameFramework.Const.PrefabSuffix = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_AduioSubffix(IntPtr L)
    {
        // These setter names keep the spelling used by the Const members and the Lua field table
        // ("AduioSubffix"), so the Lua field name must match it exactly.
        GameFramework.Const.AduioSubffix = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_AduioWavSubffix(IntPtr L)
    {
        GameFramework.Const.AduioWavSubffix = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_AduioOggSubffix(IntPtr L)
    {
        GameFramework.Const.AduioOggSubffix = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_EditorRscsPath(IntPtr L)
    {
        GameFramework.Const.EditorRscsPath = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    /// <summary>
    /// Last setter in the table; any new writable Const member needs a getter, a setter like this
    /// one and a LuaField entry in Register, or Lua will not see it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_EditorAudioPath(IntPtr L)
    {
        GameFramework.Const.EditorAudioPath = LuaScriptMgr.GetString(L, 3);
        return 0;
    }
}
