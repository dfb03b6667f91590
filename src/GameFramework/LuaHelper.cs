using System;
using GameFramework.Manager;
using LuaInterface;
using UnityEngine;
using veltelix;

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

        public static SDKManager GetSDKManager() { return Get<SDKManager>(); }
        public static SoundManager GetSoundManager() { return Get<SoundManager>(); }
        public static NetManager GetNetManager() { return Get<NetManager>(); }
        public static AssetManager GetAssetManager() { return Get<AssetManager>(); }
        public static LoadManager GetLoadManager() { return Get<LoadManager>(); }
        public static VersionManager GetVersionManager() { return Get<VersionManager>(); }

        static T Get<T>() where T : class
        {
            return AppFacade.Instance.GetManager<T>(typeof(T).Name);
        }

        public static PanelManager GetPanelManager() { return Get<PanelManager>(); }
        public static LuaCallManager GetLuaCallManager() { return Get<LuaCallManager>(); }

        /// <summary>
        /// A System.Action that calls the Lua function.
        /// </summary>
        public static Action Action(LuaFunction func)
        {
            return delegate { func.Call(); };
        }

        /// <summary>
        /// An NGUI listener delegate that calls the Lua function with the GameObject.
        /// </summary>
        public static UIEventListener.VoidDelegate VoidDelegate(LuaFunction func)
        {
            return delegate(GameObject go) { func.Call(go); };
        }

        /// <summary>
        /// Calls func with the bytes as a Lua string, embedded zero bytes included.
        /// </summary>
        public static void OnCallLuaFunc(LuaStringBuffer data, LuaFunction func)
        {
            if (func != null)
                func.Call(data);
        }

        /// <summary>
        /// Calls func with the JSON text as it is.
        /// </summary>
        public static void OnJsonCallFunc(string data, LuaFunction func)
        {
            if (func != null)
                func.Call(data);
        }
    }
}
