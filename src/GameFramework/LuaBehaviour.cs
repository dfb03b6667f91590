using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

namespace GameFramework
{
    /// <summary>
    /// A component scripted in Lua. At Awake, Start and OnDestroy it runs awakeFunc, startFunc and
    /// destroyFunc (given sourceLuaObj first when set) or, without one, the function of that name
    /// in the Lua module luaEventAccepterName, each with the GameObject; at OnEnable, enableFunc
    /// when set.
    /// </summary>
    public class LuaBehaviour : View
    {
        public bool isGlobal;
        public string luaEventAccepterName;
        public LuaFunction awakeFunc;
        public LuaFunction startFunc;
        public LuaFunction destroyFunc;
        public LuaFunction enableFunc;
        public LuaTable sourceLuaObj;

        AssetBundle bundle;
        readonly List<GameObject> clicked = new List<GameObject>();

        void Awake()
        {
            CallEvent(awakeFunc, "Awake");
        }

        void Start()
        {
            CallEvent(startFunc, "Start");
        }

        void OnEnable()
        {
            if (enableFunc != null)
                CallEvent(enableFunc, "OnEnable");
        }

        void OnDestroy()
        {
            ClearClick();
            CallEvent(destroyFunc, "OnDestroy");
        }

        void CallEvent(LuaFunction func, string name)
        {
            if (func != null)
            {
                if (sourceLuaObj != null)
                    func.Call(sourceLuaObj, gameObject);
                else
                    func.Call(gameObject);
            }
            else if (!string.IsNullOrEmpty(luaEventAccepterName))
            {
                CallMethod(name, gameObject);
            }
        }

        /// <summary>
        /// Keeps the bundle the object came from, for GetGameObject.
        /// </summary>
        public void OnInit(AssetBundle bundle, string text)
        {
            this.bundle = bundle;
        }

        /// <summary>
        /// A new instance of the named prefab from the object's bundle, or without a bundle the
        /// child object of that name.
        /// </summary>
        public GameObject GetGameObject(string name)
        {
            if (bundle)
                return Instantiate(bundle.LoadAsset(name, typeof(GameObject))) as GameObject;
            foreach (Transform t in GetComponentsInChildren<Transform>(true))
                if (t.name == name)
                    return t.gameObject;
            return null;
        }

        public void AddClick(GameObject go, LuaFunction luafunc)
        {
            AddClick(null, go, luafunc);
        }

        /// <summary>
        /// A click on go calls luafunc with the table first, when given, then go.
        /// </summary>
        public void AddClick(LuaTable self, GameObject go, LuaFunction luafunc)
        {
            if (go == null || luafunc == null)
                return;
            UIEventListener.Get(go).onClick = delegate(GameObject o)
            {
                if (self != null)
                    luafunc.Call(self, o);
                else
                    luafunc.Call(o);
            };
            clicked.Add(go);
        }

        public void ClearClick()
        {
            foreach (GameObject go in clicked)
            {
                UIEventListener listener = go ? go.GetComponent<UIEventListener>() : null;
                if (listener)
                    listener.onClick = null;
            }
            clicked.Clear();
        }

        /// <summary>
        /// Calls luaEventAccepterName.func with the arguments and returns its results.
        /// </summary>
        public object[] CallMethod(string func, params object[] args)
        {
            return Util.CallMethod(luaEventAccepterName, func, args);
        }
    }
}
