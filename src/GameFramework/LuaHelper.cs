using System;
using LuaInterface;

namespace GameFramework
{
    /// <summary>
    /// What scripts and managers look up by name: types, and the managers registered in
    /// AppFacade.
    /// </summary>
    public static class LuaHelper
    {
        /// <summary>
        /// Finds a type by its full name in any loaded assembly; null when there is none.
        /// </summary>
        public static Type GetType(string name)
        {
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name);
                if (t != null)
                    return t;
            }
            return null;
        }

        public static veltelix.AssetManager GetAssetManager() { return Get<veltelix.AssetManager>(); }
        public static veltelix.LoadManager GetLoadManager() { return Get<veltelix.LoadManager>(); }
        public static veltelix.VersionManager GetVersionManager() { return Get<veltelix.VersionManager>(); }

        static T Get<T>() where T : class
        {
            return AppFacade.Instance.GetManager<T>(typeof(T).Name);
        }
    }
}
