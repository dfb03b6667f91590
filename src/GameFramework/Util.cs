using System;
using System.IO;
using LuaInterface;
using UnityEngine;
using veltelix;

namespace GameFramework
{
    public static class Util
    {
        /// <summary>
        /// Calls the Lua function module.func; a missing one is logged, not thrown.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            LuaScriptMgr luaMgr = AppFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr");
            LuaFunction f = luaMgr == null ? null : luaMgr.GetLuaFunction(module + "." + func);
            if (f == null)
            {
                veltelix.Logger.Error("Lua function not found: " + module + "." + func);
                return null;
            }
            return f.Call(args);
        }

        /// <summary>
        /// The prefab from the bundle added to GameAssetBundlesUtil under abName, or without one
        /// from Resources; null when there is none.
        /// </summary>
        public static GameObject LoadPrefab(string name, string abName)
        {
            AssetBundle ab = string.IsNullOrEmpty(abName) ? null : GameAssetBundlesUtil.Instance.GetAssetBundle(abName);
            if (ab)
            {
                return ab.LoadAsset(Path.GetFileName(name), typeof(GameObject)) as GameObject;
            }
            return Resources.Load(name, typeof(GameObject)) as GameObject;
        }

        /// <summary>
        /// Like LoadPrefab, for a clip. tp, the kind of clip, changes nothing here.
        /// </summary>
        public static AudioClip LoadAudioClip(string path, string abName, int tp)
        {
            AssetBundle ab = string.IsNullOrEmpty(abName) ? null : GameAssetBundlesUtil.Instance.GetAssetBundle(abName);
            if (ab)
            {
                return ab.LoadAsset(Path.GetFileName(path), typeof(AudioClip)) as AudioClip;
            }
            return Resources.Load(path, typeof(AudioClip)) as AudioClip;
        }

        static long NowMs()
        {
            return DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
        }

        /// <summary>
        /// The string kept under key, or null when there is none or it has expired.
        /// </summary>
        public static string getCacheString(string key)
        {
            return Cookie.get(key, null, false, NowMs());
        }

        /// <summary>
        /// Keeps the string for expireMs milliseconds.
        /// </summary>
        public static void cacheString(string key, string value, long expireMs)
        {
            Cookie.set(key, value, NowMs() + expireMs);
        }

        public static void deleteString(string key)
        {
            Cookie.deleteString(key);
        }

        /// <summary>
        /// Deletes the data files kept by Cookie.
        /// </summary>
        public static void clearCache()
        {
            Cookie.clearCache();
        }
    }
}
