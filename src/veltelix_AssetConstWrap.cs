/*
 * Exposes the static members of veltelix.AssetConst to Lua as properties of the
 * veltelix.AssetConst library, plus four helpers that each take one argument. Each property has a
 * getter that pushes the current static value on every read. Only assetBundles also has a setter,
 * so Lua can change that one value, and later reads see the change. The helpers read one path
 * string, call the matching static method and push its string or bool result. New returns an
 * AssetConst object only when called with no arguments.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for veltelix.AssetConst: static asset folder names, separators, versions and cache
/// paths, plus name and category helpers for asset paths.
/// </summary>
public class veltelix_AssetConstWrap
{
    private static Type classType = typeof(veltelix.AssetConst);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("getMainName", getMainName),
            new LuaMethod("getMainPrefabName", getMainPrefabName),
            new LuaMethod("isCompressAsset", isCompressAsset),
            new LuaMethod("isComAsset", isComAsset),
            new LuaMethod("New", _Createveltelix_AssetConst),
            new LuaMethod("GetClassType", GetClassType),
        };

        // A null setter leaves a property read-only from Lua; assetBundles is the only entry here
        // with a setter.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("absoluteLocalFile", get_absoluteLocalFile, null),
            new LuaField("bundleDir", get_bundleDir, null),
            new LuaField("config", get_config, null),
            new LuaField("lang", get_lang, null),
            new LuaField("lua", get_lua, null),
            new LuaField("comFont", get_comFont, null),
            new LuaField("texture", get_texture, null),
            new LuaField("sounds", get_sounds, null),
            new LuaField("prefabs", get_prefabs, null),
            new LuaField("t_comAtlas", get_t_comAtlas, null),
            new LuaField("t_comTextures", get_t_comTextures, null),
            new LuaField("p_moduleMainPrefabs", get_p_moduleMainPrefabs, null),
            new LuaField("p_modulePrefabs", get_p_modulePrefabs, null),
            new LuaField("p_comPrefabs", get_p_comPrefabs, null),
            new LuaField("p_c_effect", get_p_c_effect, null),
            new LuaField("p_c_player", get_p_c_player, null),
            new LuaField("p_c_prop", get_p_c_prop, null),
            new LuaField("p_c_team", get_p_c_team, null),
            new LuaField("p_c_ui", get_p_c_ui, null),
            new LuaField("p_c_rookie", get_p_c_rookie, null),
            new LuaField("updateSourceDir", get_updateSourceDir, null),
            new LuaField("bundleExtension", get_bundleExtension, null),
            new LuaField("comFileList", get_comFileList, null),
            new LuaField("compressFileList", get_compressFileList, null),
            new LuaField("comPrefabName", get_comPrefabName, null),
            new LuaField("updateVersion", get_updateVersion, null),
            new LuaField("installVersion", get_installVersion, null),
            new LuaField("flgGap", get_flgGap, null),
            new LuaField("fileGap", get_fileGap, null),
            new LuaField("fileMD5Gap", get_fileMD5Gap, null),
            new LuaField("md5LenGap", get_md5LenGap, null),
            new LuaField("lang_cn", get_lang_cn, null),
            new LuaField("lang_tw", get_lang_tw, null),
            new LuaField("startMovieName", get_startMovieName, null),
            new LuaField("www_localCacheURI", get_www_localCacheURI, null),
            new LuaField("localStreamURI", get_localStreamURI, null),
            new LuaField("www_localStreamURI", get_www_localStreamURI, null),
            new LuaField("_procedureExtension", get__procedureExtension, null),
            new LuaField("assetBundles", get_assetBundles, set_assetBundles),
            new LuaField("platFormDir", get_platFormDir, null),
            new LuaField("remoteURI", get_remoteURI, null),
            new LuaField("localCacheURI", get_localCacheURI, null),
            new LuaField("sourcesVersion", get_sourcesVersion, null),
        };

        // Registered with object as its base, unlike the MonoBehaviour base used for Access.
        LuaScriptMgr.RegisterLib(L, "veltelix.AssetConst", typeof(veltelix.AssetConst), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _Createveltelix_AssetConst(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Only the zero-argument form builds an object. The members exposed below are static, so
        // they are shared however many instances Lua makes.
        if (count == 0)
        {
            veltelix.AssetConst obj = new veltelix.AssetConst();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: veltelix.AssetConst.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_absoluteLocalFile(IntPtr L)
    {
        // Getters ignore whatever the property access leaves on the stack. Each one pushes exactly
        // one value: the member as it stands at the moment of the read.
        LuaScriptMgr.Push(L, veltelix.AssetConst.absoluteLocalFile);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_bundleDir(IntPtr L)
    {
        // The Push overload is chosen at compile time from each member's declared type. If a
        // member's type changes in AssetConst, what Lua receives changes once this file is
        // recompiled.
        LuaScriptMgr.Push(L, veltelix.AssetConst.bundleDir);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_config(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.config);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_lang(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.lang);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_lua(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.lua);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_comFont(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.comFont);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_texture(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.texture);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_sounds(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.sounds);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_prefabs(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.prefabs);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_t_comAtlas(IntPtr L)
    {
        // The t_ getters and the p_ getters below follow the same pattern: one fresh read per
        // access, with no caching in the wrapper.
        LuaScriptMgr.Push(L, veltelix.AssetConst.t_comAtlas);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_t_comTextures(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.t_comTextures);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_p_moduleMainPrefabs(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.p_moduleMainPrefabs);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_p_modulePrefabs(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.p_modulePrefabs);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_p_comPrefabs(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.p_comPrefabs);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_p_c_effect(IntPtr L)
    {
        // The p_c_ getters differ only in which static member they read. Adding another one needs
        // both a getter here and a matching LuaField entry in Register.
        LuaScriptMgr.Push(L, veltelix.AssetConst.p_c_effect);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_p_c_player(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.p_c_player);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_p_c_prop(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.p_c_prop);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_p_c_team(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.p_c_team);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_p_c_ui(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.p_c_ui);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_p_c_rookie(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.p_c_rookie);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_updateSourceDir(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.updateSourceDir);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_bundleExtension(IntPtr L)
    {
        // Pushed as stored; the wrapper adds no separator or prefix to it.
        LuaScriptMgr.Push(L, veltelix.AssetConst.bundleExtension);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_comFileList(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.comFileList);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_compressFileList(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.compressFileList);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_comPrefabName(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.comPrefabName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_updateVersion(IntPtr L)
    {
        // Each version member is read afresh on every access, so Lua sees whatever value C#
        // assigned most recently.
        LuaScriptMgr.Push(L, veltelix.AssetConst.updateVersion);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_installVersion(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.installVersion);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_flgGap(IntPtr L)
    {
        // The gap members are pushed as they are; the wrapper neither splits nor joins anything
        // with them.
        LuaScriptMgr.Push(L, veltelix.AssetConst.flgGap);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_fileGap(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.fileGap);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_fileMD5Gap(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.fileMD5Gap);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_md5LenGap(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.md5LenGap);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_lang_cn(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.lang_cn);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_lang_tw(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.lang_tw);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_startMovieName(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.startMovieName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_www_localCacheURI(IntPtr L)
    {
        // The www_ and plain URI members are separate statics; this wrapper does not derive one
        // from the other.
        LuaScriptMgr.Push(L, veltelix.AssetConst.www_localCacheURI);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_localStreamURI(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.localStreamURI);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_www_localStreamURI(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.www_localStreamURI);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get__procedureExtension(IntPtr L)
    {
        // The Lua property name keeps the leading underscore, so Lua reads it as
        // AssetConst._procedureExtension.
        LuaScriptMgr.Push(L, veltelix.AssetConst._procedureExtension);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_assetBundles(IntPtr L)
    {
        // Reads the same static member that set_assetBundles writes, so a Lua assignment shows up
        // on the next read.
        LuaScriptMgr.Push(L, veltelix.AssetConst.assetBundles);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_platFormDir(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.platFormDir);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_remoteURI(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.remoteURI);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_localCacheURI(IntPtr L)
    {
        LuaScriptMgr.Push(L, veltelix.AssetConst.localCacheURI);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_sourcesVersion(IntPtr L)
    {
        // Like every getter above, returns 1 to tell Lua that one result was pushed.
        LuaScriptMgr.Push(L, veltelix.AssetConst.sourcesVersion);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_assetBundles(IntPtr L)
    {
        // In an assignment the target and the key come first, so the new value is read from slot
        // 3. For example, veltelix.AssetConst.assetBundles = "b" stores "b", and the next read
        // returns "b". Nothing is pushed, so the setter returns 0.
        veltelix.AssetConst.assetBundles = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int getMainName(IntPtr L)
    {
        // Use dot syntax only. A colon call adds the library table as an extra argument, and the
        // count check of 1 then fails; the other three helpers share this rule.
        LuaScriptMgr.CheckArgsCount(L, 1);
        string path = LuaScriptMgr.GetLuaString(L, 1);
        // The path is passed straight through; any derivation of the name happens inside
        // AssetConst.
        string name = veltelix.AssetConst.getMainName(path);
        LuaScriptMgr.Push(L, name);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int getMainPrefabName(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        string path = LuaScriptMgr.GetLuaString(L, 1);
        string name = veltelix.AssetConst.getMainPrefabName(path);
        LuaScriptMgr.Push(L, name);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int isCompressAsset(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        string path = LuaScriptMgr.GetLuaString(L, 1);
        // The C# bool is pushed as a Lua boolean.
        bool result = veltelix.AssetConst.isCompressAsset(path);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int isComAsset(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        string path = LuaScriptMgr.GetLuaString(L, 1);
        // Same shape as isCompressAsset, but the path is passed to AssetConst.isComAsset instead.
        bool result = veltelix.AssetConst.isComAsset(path);
        LuaScriptMgr.Push(L, result);
        return 1;
    }
}
