using GameFramework.Manager;
using LuaInterface;
using UnityEngine;
using veltelix;

namespace GameFramework
{
    /// <summary>
    /// The start, on the GameObject named "GameManager" where the SDK's answers arrive: creates
    /// the Lua state and the managers, binds the wraps, runs the Lua entry script and steps the
    /// game every frame.
    /// </summary>
    public class Main : MonoBehaviour
    {
        LuaScriptMgr luaMgr;

        void Awake()
        {
            luaMgr = new LuaScriptMgr();
            luaMgr.Loader = LoadLua;
            AppFacade.Instance.AddManager("LuaScriptMgr", luaMgr);
            AddManager<AssetManager>();
            AddManager<LoadManager>();
            AddManager<VersionManager>();
            AddManager<NetManager>();
            AddManager<SDKManager>();
            AddManager<SoundManager>();
            AddManager<PanelManager>();
            AddManager<LuaCallManager>();
            // Scripts find it here: GameObject.Find('GameManager'):GetComponent(Access.GetClassType()).
            gameObject.AddComponent<Access>();
        }

        /// <summary>
        /// Managers are components of this object, registered under their class name.
        /// </summary>
        void AddManager<T>() where T : Component
        {
            AppFacade.Instance.AddManager(typeof(T).Name, gameObject.AddComponent<T>());
        }

        /// <summary>
        /// Scripts for require and DoFile: the downloaded update first, else Resources/lua.
        /// </summary>
        static byte[] LoadLua(string name)
        {
            return AssetManager.GetInstance().loadLuaBytes(name);
        }

        void Start()
        {
            LuaBinder.Bind(luaMgr.L);
            luaMgr.DoFile("GameManager");
            ApplicationFacade.GetInstance().Init();
        }

        void Update()
        {
            ApplicationFacade.GetInstance().Step();
        }

        void OnApplicationQuit()
        {
            ApplicationFacade.GetInstance().Clear();
            luaMgr.Destroy();
            // Components destroyed after this (a LuaBehaviour's OnDestroy) find no Lua state.
            AppFacade.Instance.AddManager("LuaScriptMgr", null);
        }
    }
}
