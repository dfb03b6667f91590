using LuaInterface;
using UnityEngine;

namespace GameFramework.Manager
{
    /// <summary>
    /// Opens the UI panels: instances of the panel prefabs under the UI root, scripted in Lua
    /// through a LuaBehaviour.
    /// </summary>
    public class PanelManager : View
    {
        UIRoot root;

        /// <summary>
        /// The scene's UI root; one is made when the scene has none.
        /// </summary>
        Transform Root
        {
            get
            {
                if (root == null)
                    root = FindObjectOfType<UIRoot>();
                if (root == null)
                    root = new GameObject("UIRoot").AddComponent<UIRoot>();
                return root.transform;
            }
        }

        /// <summary>
        /// Instantiates the panel prefab at the Resources path name under the UI root and hands
        /// the new object to cb. A missing prefab is logged and cb is not called.
        /// </summary>
        public void GetPanel(string name, LuaFunction cb)
        {
            GameObject prefab = Resources.Load(name, typeof(GameObject)) as GameObject;
            if (prefab == null)
            {
                veltelix.Logger.Error("Panel not found: " + name);
                return;
            }
            GameObject go = Instantiate(prefab) as GameObject;
            go.name = prefab.name;
            go.transform.parent = Root;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            if (cb != null)
                cb.Call(go);
        }

        /// <summary>
        /// Scripts go with a LuaBehaviour: awake, start, enable and destroy run at those points of
        /// its life, each given the table first when there is one, then go. The component is added
        /// while go is inactive, so Awake runs once the functions are set.
        /// </summary>
        public void BindPanelScript(LuaTable table, GameObject go, LuaFunction awake, LuaFunction start, LuaFunction enable, LuaFunction destroy)
        {
            bool active = go.activeSelf;
            go.SetActive(false);
            LuaBehaviour lb = go.AddComponent<LuaBehaviour>();
            lb.sourceLuaObj = table;
            lb.awakeFunc = awake;
            lb.startFunc = start;
            lb.enableFunc = enable;
            lb.destroyFunc = destroy;
            go.SetActive(active);
        }
    }
}
