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
        /// The writable folder for the game's own files.
        /// </summary>
        public static string VolDataPath
        {
            get { return UnityEngine.Application.persistentDataPath; }
        }

        /// <summary>
        /// The files that ship with the app.
        /// </summary>
        public static string VolAppPath
        {
            get { return UnityEngine.Application.streamingAssetsPath; }
        }

        /// <summary>
        /// The prefab from the bundle added to GameAssetBundlesUtil under abName, or without one
        /// from Resources; null when there is none.
        /// </summary>
        public static GameObject LoadPrefab(string name, string abName)
        {
            return Load(name, abName, typeof(GameObject)) as GameObject;
        }

        /// <summary>
        /// Like LoadPrefab, for a clip. tp, the kind of clip, changes nothing here.
        /// </summary>
        public static AudioClip LoadAudioClip(string path, string abName, int tp)
        {
            return Load(path, abName, typeof(AudioClip)) as AudioClip;
        }

        static Object Load(string path, string abName, System.Type type)
        {
            AssetBundle ab = string.IsNullOrEmpty(abName) ? null : GameAssetBundlesUtil.Instance.GetAssetBundle(abName);
            if (ab)
            {
                return ab.LoadAsset(Path.GetFileName(path), type);
            }
            return Resources.Load(path, type);
        }

        /// <summary>
        /// A string kept by cacheString; null when missing or expired.
        /// </summary>
        public static string getCacheString(string key)
        {
            return Cookie.get(key, null, false, NowMs());
        }

        /// <summary>
        /// Keeps the string for expireMs milliseconds from now.
        /// </summary>
        public static void cacheString(string key, string value, long expireMs)
        {
            Cookie.set(key, value, NowMs() + expireMs);
        }

        public static void deleteString(string key)
        {
            Cookie.deleteString(key);
        }

        public static void clearCache()
        {
            Cookie.clearCache();
        }

        static long NowMs()
        {
            return (long)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        /// <summary>
        /// Puts the object under parent when one is given, renames it when a name is given, and
        /// resets its local position, rotation and scale.
        /// </summary>
        public static void ResetObject(GameObject go, string name = null, Transform parent = null)
        {
            if (parent != null)
                go.transform.parent = parent;
            if (name != null)
                go.name = name;
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localScale = Vector3.one;
        }

        /// <summary>Scales each child of the object to size.</summary>
        public static void ResizeChildren(GameObject go, float size)
        {
            foreach (Transform child in go.transform)
                child.localScale = Vector3.one * size;
        }

        /// <summary>
        /// Destroys the children of the object, taking them out of it at once, so they are gone
        /// from its layout before the end of the frame.
        /// </summary>
        public static void DestroyChildren(GameObject go)
        {
            for (int i = go.transform.childCount - 1; i >= 0; i--)
            {
                Transform child = go.transform.GetChild(i);
                child.parent = null;
                GameObject.Destroy(child.gameObject);
            }
        }
    }
}
