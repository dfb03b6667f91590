using LuaInterface;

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
        /// A string kept by cacheString; null when missing or expired.
        /// </summary>
        public static string getCacheString(string key)
        {
            return veltelix.Cookie.get(key, null, false, NowMs());
        }

        /// <summary>
        /// Keeps the string for expireMs milliseconds from now.
        /// </summary>
        public static void cacheString(string key, string value, long expireMs)
        {
            veltelix.Cookie.set(key, value, NowMs() + expireMs);
        }

        public static void deleteString(string key)
        {
            veltelix.Cookie.deleteString(key);
        }

        public static void clearCache()
        {
            veltelix.Cookie.clearCache();
        }

        static long NowMs()
        {
            return (long)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalMilliseconds;
        }
    }
}
