using System.Collections.Generic;
using UnityEngine;

namespace veltelix
{
    /// <summary>
    /// The bundles that assets are searched in, by name; Util.LoadPrefab and Util.LoadAudioClip
    /// look in the one they name.
    /// </summary>
    public class GameAssetBundlesUtil
    {
        private static GameAssetBundlesUtil instance;

        public static GameAssetBundlesUtil Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameAssetBundlesUtil();
                }
                return instance;
            }
        }

        private readonly Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

        /// <summary>
        /// Replaces a bundle added before under the same name.
        /// </summary>
        public void AddSearchBundle(string name, AssetBundle bundle)
        {
            bundles[name] = bundle;
        }

        /// <summary>
        /// Null when none is added under the name, or it has been unloaded.
        /// </summary>
        public AssetBundle GetAssetBundle(string packageName)
        {
            AssetBundle ab;
            bundles.TryGetValue(packageName, out ab);
            return ab ? ab : null;
        }
    }
}
