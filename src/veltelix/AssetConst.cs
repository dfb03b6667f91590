using System.IO;
using UnityEngine;

namespace veltelix
{
    /// <summary>
    /// Names of the asset folders and files, the separators of the version text
    /// (";version;key:md5&amp;size,key:md5&amp;size") and the places assets come from: the
    /// shipped ones under streamingAssetsPath, the downloaded ones in the cache under
    /// persistentDataPath, the update server at GameDefine.ResourcesUrl. The places are worked out
    /// when read, so they follow the data folder and the server address set at run time.
    /// </summary>
    public class AssetConst
    {
        public static readonly string absoluteLocalFile = "file://";
        public static readonly string bundleDir = "AssetBundles";
        public static readonly string config = "Configs";
        public static readonly string lang = "Langs";
        public static readonly string lua = "lua";
        public static readonly string comFont = "comFont";
        public static readonly string texture = "Textures";
        public static readonly string sounds = "Sounds";
        public static readonly string prefabs = "Prefabs";
        public static readonly string t_comAtlas = "Textures/comAtlas";
        public static readonly string t_comTextures = "Textures/comTextures";
        public static readonly string p_moduleMainPrefabs = "UI";
        public static readonly string p_modulePrefabs = "Prefabs/modules";
        public static readonly string p_comPrefabs = "comPrefabs";
        public static readonly string p_c_effect = "Prefabs/effect";
        public static readonly string p_c_player = "Prefabs/player";
        public static readonly string p_c_prop = "Prefabs/prop";
        public static readonly string p_c_team = "Prefabs/team";
        public static readonly string p_c_ui = "Prefabs/ui";
        public static readonly string p_c_rookie = "Prefabs/rookie";
        /// <summary>
        /// The folder of the download cache under persistentDataPath.
        /// </summary>
        public static readonly string updateSourceDir = "update";
        public static readonly string bundleExtension = ".unity3d";
        public static readonly string comFileList = "comFileList";
        public static readonly string compressFileList = "compressFileList";
        public static readonly string comPrefabName = "comPrefabs";
        public static readonly string updateVersion = "updateVersion";
        /// <summary>
        /// The version file shipped in the streaming assets.
        /// </summary>
        public static readonly string installVersion = "version";
        public static readonly string flgGap = ";";
        public static readonly string fileGap = ",";
        public static readonly string fileMD5Gap = ":";
        public static readonly string md5LenGap = "&";
        public static readonly string lang_cn = "cn";
        public static readonly string lang_tw = "tw";
        public static readonly string startMovieName = "startMovie";
        public static readonly string _procedureExtension = ".lua";
        /// <summary>
        /// The bundle that Util.LoadPrefab looks in for main prefabs; empty means Resources.
        /// </summary>
        public static string assetBundles = string.Empty;

        public static string platFormDir
        {
            get
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.Android:
                        return "Android";
                    case RuntimePlatform.IPhonePlayer:
                        return "IOS";
                    default:
                        return "Standalone";
                }
            }
        }

        /// <summary>
        /// The update server's folder for this platform; GameDefine.ResourcesUrl ends with "/".
        /// </summary>
        public static string remoteURI
        {
            get { return GameDefine.ResourcesUrl + platFormDir + "/"; }
        }

        /// <summary>
        /// The download cache, ending with "/".
        /// </summary>
        public static string localCacheURI
        {
            get { return Application.persistentDataPath + "/" + updateSourceDir + "/"; }
        }

        public static string www_localCacheURI
        {
            get { return absoluteLocalFile + localCacheURI; }
        }

        /// <summary>
        /// The shipped assets, ending with "/".
        /// </summary>
        public static string localStreamURI
        {
            get { return Application.streamingAssetsPath + "/"; }
        }

        public static string www_localStreamURI
        {
            get { return absoluteLocalFile + localStreamURI; }
        }

        public static string sourcesVersion
        {
            get { return www_localStreamURI + installVersion; }
        }

        /// <summary>
        /// The name of a module's main object, in the scene and in its bundle: "Bag" gives
        /// "BagMain".
        /// </summary>
        public static string getMainName(string moduleName)
        {
            return moduleName + "Main";
        }

        /// <summary>
        /// The file name of a module's main bundle under UI/, lower case as bundle names are:
        /// "Bag" gives "bagmain".
        /// </summary>
        public static string getMainPrefabName(string moduleName)
        {
            return getMainName(moduleName).ToLower();
        }

        /// <summary>
        /// Bundles are served compressed and stored decompressed.
        /// </summary>
        public static bool isCompressAsset(string path)
        {
            return path.EndsWith(bundleExtension);
        }

        /// <summary>
        /// The common files (comPrefabs, comFileList, ...) whose names start with "com".
        /// </summary>
        public static bool isComAsset(string path)
        {
            return Path.GetFileName(path).StartsWith("com");
        }
    }
}
