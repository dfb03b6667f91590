using System;
using System.Collections.Generic;
using UnityEngine;

namespace veltelix
{
    /// <summary>
    /// Called once a whole list of nodes has been loaded, with the list and the caller's param.
    /// </summary>
    public delegate void LoadedWS(IList<AssetNode> ans, object param);

    /// <summary>
    /// Runs the loads of single nodes. Update, called every frame, moves them on and calls each
    /// node's cb exactly once, when its load has ended, whether or not it succeeded.
    /// </summary>
    public static class Loader
    {
        private static readonly List<AssetNode> loading = new List<AssetNode>();

        /// <summary>
        /// A node with cachePath downloads into that file through WebLoader, resuming a partial
        /// one; the download is recorded as unfinished until it ends well. Others load through WWW.
        /// </summary>
        public static void LoadWWW(AssetNode an)
        {
            if (an.cachePath != null)
            {
                VersionManager.GetInstance().UpdateDownFile(an.name, an.version);
                an.loader = new WebLoader();
                an.loader.loadAssets(an.url, an.cachePath, null);
            }
            else
            {
                an.www = new WWW(an.url);
            }
            an.state = AssetNodeState.Loading;
            loading.Add(an);
        }

        /// <summary>
        /// Bundles come from the cache when it holds this version (a numeric version; 0 when
        /// there is none).
        /// </summary>
        public static void LoadWWWOrCache(AssetNode an)
        {
            int version;
            int.TryParse(an.version, out version);
            an.www = WWW.LoadFromCacheOrDownload(an.url, version);
            an.state = AssetNodeState.Loading;
            loading.Add(an);
        }

        public static void Update()
        {
            if (loading.Count < 1) return;
            // A callback may start new loads, so the list is copied first.
            foreach (AssetNode an in loading.ToArray())
            {
                an.step();
                if (!an.checkDone()) continue;
                loading.Remove(an);
                if (an.isSucceed && an.cachePath != null)
                {
                    VersionManager.GetInstance().UpdateDownFile(an.name);
                }
                if (!an.isSucceed)
                {
                    Logger.Error("Loader,load failed:" + an);
                }
                if (an.cb != null)
                {
                    an.cb(an);
                }
            }
        }

        /// <summary>
        /// Drops the running loads; their callbacks are not called.
        /// </summary>
        public static void Clear()
        {
            foreach (AssetNode an in loading)
            {
                an.Dispose();
            }
            loading.Clear();
        }

        public static UnityEngine.Object loadFromResources(string path, Type type)
        {
            return Resources.Load(path, type);
        }

        /// <summary>
        /// An array of the requested element type, so callers can cast it to T[].
        /// </summary>
        public static Array loadAllFromResources(string path, Type type)
        {
            UnityEngine.Object[] os = Resources.LoadAll(path, type);
            Array res = Array.CreateInstance(type, os.Length);
            Array.Copy(os, res, os.Length);
            return res;
        }
    }
}
