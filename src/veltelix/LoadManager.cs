/*
 * Runs batches of AssetNode downloads and offers small coroutines for loading prefabs from
 * Resources. Each batch is a pooled BatLoader. It is set up and started by load, then kept in
 * loadss until it reports done. Step drives progress: Loader.Update first, then checkLoader on
 * every tracked batch. Awake must run before GetLoader, because it is what adds the LoadAssets
 * component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using GameFramework;
using LuaInterface;
using ICSharpCode.SharpZipLib.Zip;

namespace veltelix
{
    public class LoadManager : View, IClear,IInit,IStep
    {
        private LoadAssets _loader;
        private IList<BatLoader> loadss = new List<BatLoader>();
        private static LoadManager _instance = null;

        /// <summary>
        /// Lazily fetches the instance from LuaHelper and caches it.
        /// </summary>
        public static LoadManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = GameFramework.LuaHelper.GetLoadManager();
            }
            return _instance;
        }

        public LoadAssets GetLoader()
        {
            return _loader;
        }

        public void Awake()
        {
            _loader = gameObject.AddComponent<LoadAssets>();
        }

        public void Step()
        {
            Loader.Update();
            handlerBatLoad();
        }

        public void Init()
        {
        }

        /// <summary>
        /// Loops over a copy so that finished loaders can be removed mid-loop. A loader that is
        /// already done still gets checkLoader this tick. One that finishes inside checkLoader is
        /// removed on the next Step.
        /// </summary>
        private void handlerBatLoad()
        {
            if (loadss.Count > 0)
            {
                IList<BatLoader> ls = new List<BatLoader>(loadss);
                foreach (BatLoader loader in ls)
                {
                    if (loader.isDone)
                    {
                        loadss.Remove(loader);
                    }
                    loader.checkLoader();
                }
            }
        }

        /// <summary>
        /// 异步加载
        /// </summary>
        public IEnumerator LoadAsync(IList<AssetNode> ans,LoadedWS lw, int maxLine = 5, object param = null,bool loadCache = false,Action<AssetNode,bool> onComplete = null)
        {
            yield return load(ans, lw, maxLine, param, loadCache, onComplete);
        }

        /// <summary>
        /// Plain download batch: cache loading is off.
        /// </summary>
        public BatLoader LoadWWWs(IList<AssetNode> ans, LoadedWS lw, int maxLine = 5, object param = null, Action<AssetNode, bool> onComplete = null)
        {
            return load(ans, lw, maxLine, param, false,onComplete);
        }
        /// <summary>
        /// AssetBundle优先从缓存中加载AssetBundle
        /// </summary>
        /// <param name="maxLine">单个ab包加载最大同存数</param>
        public BatLoader LoadWWWOrCaches(IList<AssetNode> ans, LoadedWS lw, int maxLine = 5, object param = null)
        {
            return load(ans,lw,maxLine,param,true);
        }
        /// <summary>
        /// load the specified ans, lw, maxLine, param, loadCache and onComplete.
        /// </summary>
        /// <param name="loadCache">If set to <c>true</c> load cache.</param>
        /// <param name="onComplete">On complete.</param>
        private BatLoader load(IList<AssetNode> ans, LoadedWS lw, int maxLine = 5, object param = null, bool loadCache = false, Action<AssetNode,bool> onComplete = null)
        {
            // At least one callback is required, or nothing is loaded and null is returned.
            if (lw == null && onComplete == null)
            {
                Logger.Error("LoadManager.load(),not callback");
                return null;
            }
            // An empty or null list calls lw(null, param) at once and returns null; onComplete is
            // not called in that case.
            if (ans == null || ans.Count < 1)
            {
                if (lw != null)
                {
                    lw(null, param);
                }
                
                return null;
            }
            // The loader comes from ObjectPool and is tracked in loadss before Start, so Step can
            // poll it from the next frame.
            BatLoader ld = ObjectPool.GetInstance<BatLoader>();
            ld.init(ans, lw, maxLine, param, loadCache, onComplete);
            loadss.Add(ld);
            ld.Start();
            return ld;
        }

        public void LoadWWW(AssetNode an)
        {
            Loader.LoadWWW(an);
        }


        public void LoadWWWOrCache(AssetNode an)
        {
            Loader.LoadWWWOrCache(an);
        }

        /// <summary>
        /// Wraps the url in a node with no version; the callback runs when Loader finishes it.
        /// </summary>
        public void LoadWWW(string url, LoadedWWW lw)
        {
            LoadWWW(VersionManager.getAssetNode(url,null,null,lw));
        }
        public void LoadWWWOrCache(string url,string version, LoadedWWW lw)
        {
            LoadWWWOrCache(VersionManager.getAssetNode(url, null, version, lw));
        }

        /// <summary>
        /// Clears each active batch, forgets them all, then clears Loader's own state.
        /// </summary>
        public void Clear()
        {
            foreach (BatLoader loader in loadss)
            {
                loader.Clear();
            }
            loadss.Clear();
            Loader.Clear();
        }

        #region Resources Asset Loader

        /// <summary>
        /// Loads only from Resources, and only when an asset name is given and the bundle name is
        /// empty; otherwise loadCB gets null. Yielding the prefab just delays the callback by one
        /// frame.
        /// </summary>
        public IEnumerator IELoadAssetAsync(string assetBundleName, string assetName, Action<GameObject> loadCB)
        {
            GameObject _prefab = null;
            if (!string.IsNullOrEmpty(assetName) && string.IsNullOrEmpty(assetBundleName))
            {
                _prefab = Resources.Load(assetName, typeof(GameObject)) as GameObject;
                yield return _prefab;
            }
            if (loadCB != null)
                loadCB(_prefab);
        }

        /// <summary>
        /// Instantiates an inactive copy of a found prefab and destroys it a frame later, then calls
        /// loadCB with the prefab, or null when none was found.
        /// </summary>
        public IEnumerator IEPreloadAsset(string assetBundleName, string assetName, Action<GameObject> loadCB)
        {
            GameObject _prefab = null;
            if (!string.IsNullOrEmpty(assetName) && string.IsNullOrEmpty(assetBundleName))
            {
                _prefab = Resources.Load(assetName, typeof(GameObject)) as GameObject;
                yield return _prefab;
                //预载入
                if (_prefab != null)
                {
                    GameObject obj = GameObject.Instantiate(_prefab) as GameObject;
                    obj.SetActive(false);
                    yield return obj;
                    GameObject.DestroyObject(obj);
                }
            }
            if (loadCB != null)
                loadCB(_prefab);
        }

        /// <summary>
        /// Runs the coroutine on this component, so it stops if the component's object is destroyed
        /// or disabled.
        /// </summary>
        public void LoadAssetAsync(string assetBundleName, string assetName, Action<GameObject> loadCB)
        {
            StartCoroutine(IELoadAssetAsync(assetBundleName, assetName, loadCB));
        }
        public void PreloadAsset(string assetBundleName, string assetName, Action<GameObject> loadCB)
        {
            StartCoroutine(IEPreloadAsset(assetBundleName, assetName, loadCB));
        }
        #endregion
    }
}
