using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using LuaInterface;
using cylib;
using GameFramework;

namespace veltelix {

    /// <summary>
    /// 加载初始化manager
    /// </summary>
    public class VersionManager:View,IClear,IInit,IStep {

        private static VersionManager instance = null;
        /// <summary>
        /// Returns the cached static instance; only the first call asks LuaHelper.GetVersionManager
        /// for it.
        /// </summary>
        public static VersionManager GetInstance() {
            if (instance != null)
                return instance;
            instance = LuaHelper.GetVersionManager();
            return instance;
        }

        /// <summary>
        /// Per-file hashes recorded in the local cache; after a download, entries are overwritten
        /// with updateVersion values, and cache-vs-stream lookups test its keys.
        /// </summary>
        private Dictionary<string, string> localVersion = new Dictionary<string, string>();
        /// <summary>
        /// Server entries keyed by file path; values have the form "hash&amp;size", where the size
        /// part is optional.
        /// </summary>
        private Dictionary<string, string> serverVersion;
        /// <summary>
        /// Hashes of the files chosen for download in the current pass; udpateLocalVersioin copies
        /// from it, so every downloaded name must have an entry here.
        /// </summary>
        private Dictionary<string, string> updateVersion = new Dictionary<string, string>();
        /// <summary>
        /// Hashes of the files bundled in the stream folder; it stays empty when the source version
        /// request fails.
        /// </summary>
        private Dictionary<string, string> sourceVersion;

		/// <summary>
		/// Release builds store the version file without an extension, while other builds add
		/// ".txt". The file is under localCacheURI, so clearCache deletes it too.
		/// </summary>
		public string localVersionPath { get { return AssetConst.localCacheURI + "updateVersion" + (GameDefine.IsRelease?string.Empty:".txt"); } }

		public string localDecompressFlgPath { get { return AssetConst.localCacheURI + "G_versionFlg"; } }


        /// <summary>
        /// 本地版本号
        /// </summary>
        public string localVerNumber
        {
            get;
            private set;
        }
        /// <summary>
        /// 服务器版本号
        /// </summary>
        public string serverVerNumber
        {
            get;
            private set;
        }

        //多线程锁
        public object locker = new object();
        private List<string> compressList = new List<string>();
        /// <summary>
        /// 当前解压缩count
        /// </summary>
        private int _decompressCount = 0;
        /// <summary>
        /// 总体要解压缩总数
        /// </summary>
        private int decomSum = 0;

        /// <summary>
        /// Takes locker so the main thread and the decompression worker threads can both raise the
        /// count.
        /// </summary>
        public void addCount() {
            lock (locker) {
                _decompressCount++;
            }
        }

        private string[] comFileNames;

        /// <summary>
        /// Lua callback saved by initVersion; loadComFileList calls it once and then nulls it.
        /// </summary>
        private LuaFunction cb;

        /// <summary>
        /// Loader of the current loadCom stage; each stage replaces it, so Progress always reports
        /// the batch that is running.
        /// </summary>
        private BatLoader bl;

        /// <summary>
        /// During loadCom this reports the batch loader's progress; otherwise it reports progr,
        /// which initVersion sets to 0.5 and then 0.9, and downloads set to the share of files
        /// done.
        /// </summary>
        public float Progress { get { return bl!=null?bl.Progress:progr; } }

        /// <summary>
        /// Filled by loadCom and keyed by asset name cut at the first dot; the first text loaded
        /// for a name is kept.
        /// </summary>
        public readonly Dictionary<string, string> configUpdateMap = new Dictionary<string, string>();
        public readonly Dictionary<string, string> langUpdateMap = new Dictionary<string, string>();

        public readonly Dictionary<string, string> luaUpdateMap = new Dictionary<string, string>(); 

        /// <summary>
        /// Bundles kept loaded under their node names; Clear unloads them with their objects.
        /// </summary>
        public readonly IDictionary<string, AssetBundle> update = new Dictionary<string, AssetBundle>();
        public readonly IDictionary<string, AssetBundle> comm = new Dictionary<string, AssetBundle>();

        /// <summary>
        /// 更新过的
        /// </summary>
        public readonly List<string> updateAsset = new List<string>();

        public VersionManager() {
            
        }

		/// <summary>
		///正在请求ver文件
		/// </summary>
        public void initVersion(LuaFunction luaFunc) {
            // The state is set before the asynchronous request so that observers see the update
            // phase at once.
            state = 1;
            GameFramework.Util.CallMethod("GameManager", "setLoadState", 2);
            cb = luaFunc;
            // The local file has the form ";number;entries". A missing file leaves localVerNumber
            // null and localVersion empty, so every server file looks new.
            string localV = getLocalVersion();
            localVerNumber = getVerNumber(localV);
            localVersion = verToDic(getVerFileMd5(localV));
			// Asynchronous; the flow continues in sourceOk once the bundled version text arrives
			// or the request fails.
			getSourceVersion(sourceOk);
        }

		/// <summary>
		/// 根据本地有无version，确定服务器请求的version内容
		/// </summary>
		/// <param name="svs">Svs.</param>
		private void sourceOk(string svs) {
			// A null text from a failed request parses to an empty dictionary, so no server file
			// is skipped as already bundled.
			sourceVersion = verToDic(getVerFileMd5(svs));
            progr = 0.5f;
            if (!string.IsNullOrEmpty(localVerNumber)) {
                Logger.Info("VersionManager.initVersion,localVerNumber=" + localVerNumber + ":" + localVersion.Count + ":" + sourceVersion.Count + "----------" + GameDefine.UpdateVersion.Length);
            }
            // The server version text comes from GameDefine.UpdateVersion, not from a request made
            // here.
            initUpdate(GameDefine.UpdateVersion);
        }

        /// <summary>
        /// 从服务器获取version文件
        /// </summary>
        private void initUpdate(string server) {
            //处理服务器数据
            serverVerNumber = getVerNumber(server);
            // verToDic throws if an entry lacks a colon or a path repeats, so the server text must
            // be well formed.
            serverVersion = verToDic(getVerFileMd5(server));
            Logger.Info("VersionManager.initUpdate(),serverVerNumber=" + serverVerNumber + ":" + serverVersion.Count);
            // When the numbers differ, the whole cache folder is deleted. localVersion still holds
            // the old hashes in memory, but the IsExistFile check below then fails, so those files
            // are downloaded again.
            if (serverVerNumber != localVerNumber) {
                clearCache();
            }
            // Counters and the pending set are reset so that a repeated call starts a fresh diff.
            updateVersion.Clear();
            downTotalLen = 0;
            downLast = 0;
            List<AssetNode> ans = new List<AssetNode>();
            string remoteURI = AssetConst.remoteURI;
            foreach (KeyValuePair<string, string> kv in serverVersion) {
                // Paths that resolve outside the cache folder are logged and never downloaded or
                // written.
                if (!isCachePath(kv.Key)) {
                    Logger.Error("VersionManager.initUpdate,invalid path=" + kv.Key);
                    continue;
                }
                string ssV = null;
                // A file missing from sourceVersion leaves ssV null, which never equals the server
                // hash.
                sourceVersion.TryGetValue(kv.Key,out ssV);
                // Only the part before '&' is the hash; the optional second part is the byte size,
                // parsed with int.Parse, which throws on a non-number.
                string[] serSV = kv.Value.Split('&');
                string sV = serSV[0];
                if (ssV == sV) continue;
                string cV;
                localVersion.TryGetValue(kv.Key, out cV);
                // A file is skipped only if its recorded hash matches and the file still exists.
                // Example: server "h2&40000", source "h1", local "h2", file missing: this file is
                // downloaded.
                if (cV == sV) {
                    bool cacheFile = FileTool.IsExistFile(AssetConst.localCacheURI + kv.Key);
                    if (cacheFile == true) continue;
                }
                //为专门下载文件准备参数
                int fileSize = serSV.Length > 1?int.Parse(serSV[1]):0;
                // Sums the declared sizes for downTotalLen; files without a size add 0.
                downTotalLen += fileSize;//文件大小
                updateVersion.Add(kv.Key, sV);
                // Only files larger than 32768 bytes get a cachePath. With 40000 the path is
                // localCacheURI plus the key, and with 1000 it is null.
                string cp = fileSize > 32768 ? AssetConst.localCacheURI + kv.Key : null;
                AssetNode an = getAssetNode(remoteURI + kv.Key, kv.Key, kv.Value,cachePath:cp);
                ans.Add(an);
                // For a large file, an unfinished partial download is kept only when the stored
                // undone-download value equals the node's version; otherwise the partial file is
                // deleted before loading.
                if (cp != null) {
                    string dv = GetInstance().GetUndoneDownFileKey(an.name);
                    if (dv != an.version) {
                        FileTool.DeleteFile(an.cachePath);
                    } else {
                        Logger.Info("VM.loadUpdate,cache--" + dv+":"+an.version+":"+an.cachePath);
                    }
                }
            }
            Logger.Info("VersionManager.initUpdate(),updateVersion.count=" + updateVersion.Count);
            progr = 0.9f;
            loadUpdate(ans);
        }

        /// <summary>
        /// Builds the cache root by resolving a dummy child "_" and taking its directory, with one
        /// trailing separator. A key such as "../x" then resolves outside the root and fails the
        /// ordinal prefix test. Resolution errors such as invalid characters also return false.
        /// </summary>
        private static bool isCachePath(string subPath) {
            if (string.IsNullOrEmpty(subPath)) return false;
            try {
                string root = Path.GetDirectoryName(Path.GetFullPath(AssetConst.localCacheURI + "_"));
                root = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(AssetConst.localCacheURI + subPath);
                return full.StartsWith(root, StringComparison.Ordinal);
            } catch (Exception) {
                return false;
            }
        }

		/// <summary>
		/// An empty list skips downloading and goes straight to loadComFileList; otherwise decomSum
		/// is set to the number of files that Step waits for.
		/// </summary>
		private void loadUpdate(List<AssetNode> ans) {
			if (ans.Count < 1) { //没有update 的东西 loadConfig
				loadComFileList();
				return;
            }
            state = 2;
            GameFramework.Util.CallMethod("GameManager", "setLoadState", 3);
            // The count is reset here, not in the worker callbacks, so it must be zero before the
            // first download completes.
            _decompressCount = 0;
            decomSum = ans.Count;
            progr = 0;

            WebLoader.initWebRequest(8);

            string cachePath = AssetConst.localCacheURI;
            // Runs on a worker thread. It decompresses and writes the file, records its hash,
            // returns the node to the pool and counts it, so progr reaches 1 only after the last
            // file. Example: 3 of 12 done gives 0.25.
            Action<string, AssetNode, byte[]> cbb = (subPath, an, bs) => {
                try {
                        bs = FileTool.deCompressedBytes(bs);
                        FileTool.writeBytesToFile(cachePath + subPath, bs);
                    udpateLocalVersioin(subPath);
                    ObjectPool.ReturnInstance(an);
                    addCount();
                    progr = _decompressCount * 1.0f / decomSum;
                    bs = null;
                } catch (Exception e) {
                    string s = "compressAssetHandler,uri=" + cachePath + subPath + ",Len=" + (bs != null ? bs.Length : -1) + ",err=" + e;
                    Console.Error.Write(s);
                    Logger.Error(s);
                    // Counted all the same: the file stays out of the local version for the next run.
                    addCount();
                }
            };
            // Eight parallel downloads normally, two on a mobile data connection.
            int thread = 8;
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork){
                thread = 2;
            }
            lastTime = DateTime.Now.Ticks;
            // The callback runs once per finished node. Failures do not add to the count, so Step
            // never sees the totals match after a failure.
            bll = LoadManager.GetInstance().LoadWWWs(ans, null, thread, null, (an, done) => {
                Logger.Info("VersionManager.loadUpdate,=" + _decompressCount+",an="+an);
                // GC runs whenever the count is a multiple of 500, including the many callbacks
                // that see zero while earlier files are still on worker threads.
                if (_decompressCount % 500 == 0) {
                    AssetManager.GetInstance().gc();
                }
                // The bytes are read on this thread before the worker is started; only the
                // decompression and the file write run off-thread.
                if (an.isSucceed) {
                    string subPath = an.name;
                    // A path counts as compressed only if it does not start with "Textures" or
                    // "Sounds" and AssetConst.isCompressAsset accepts it.
                    bool flg = subPath.IndexOf("Textures") != 0 && subPath.IndexOf("Sounds") != 0 && AssetConst.isCompressAsset(subPath);
                    if (flg) {
                        byte[] bs = an.getBytes();
                        Threader.runFunc(()=>{cbb(subPath,an,bs);});
                    } else {
                        // A node that reports a cache is not written again; other nodes are
                        // written, and both kinds are then recorded and counted.
                        if (!an.hasCache()) {
                            FileTool.writeBytesToFile(cachePath + subPath, an.getBytes());
                        }
                        udpateLocalVersioin(subPath);
                        ObjectPool.ReturnInstance(an);
                        addCount();
                        progr = _decompressCount * 1.0f / decomSum;
                    }
                } else {
                    // Clears the whole batch and asks GameManager to show a network error, so the
                    // other downloads in the batch stop as well.
                    an.Dispose();
                    ObjectPool.ReturnInstance(an);
					bll.Clear();
                    GameFramework.Util.CallMethod("GameManager", "connetErrorMsg", "网络异常\n建议确认网络通畅后重试!");
                }
            });
        }

        /// <summary>
        /// Same work as the worker lambda in loadUpdate, but the bytes are read on the worker
        /// thread too. The node is counted even when an exception is caught, so the totals can
        /// still match.
        /// </summary>
        private void compressAssetHandler(string subPath,AssetNode an) {
            Action run = () => {
                string FileName = AssetConst.localCacheURI;
                bool flg = subPath.IndexOf("Textures") != 0 && subPath.IndexOf("Sounds") != 0 && AssetConst.isCompressAsset(subPath);
                byte[] bs = null;
                try {
                    if (flg) {
                        bs = an.getBytes();
                        bs = FileTool.deCompressedBytes(bs);
                    }
                    if (bs == null) {
                        if (!an.hasCache()) {
                            bs = an.getBytes();
                        }
                    }
                    // An empty or null buffer writes nothing, yet the file is still recorded in
                    // the local version.
                    if (bs != null && bs.Length > 0) {
                        FileTool.writeBytesToFile(FileName + subPath, bs);
                    }
                    udpateLocalVersioin(subPath);
                    an.Dispose();
                    ObjectPool.ReturnInstance(an);
                } catch (Exception e) {
                    string s = "compressAssetHandler,uri=" + FileName + subPath +
                        ",Len=" + (bs != null ? bs.Length : -1) + ",err=" + e;
					Console.Error.Write(s);
                    Logger.Error(s);
                }
                bs = null;
                addCount();
                progr = _decompressCount * 1.0f / decomSum;
            };
            Threader.runFunc(run);
        }

        /// <summary>
        /// Cached bundles live under their subpath plus ".unity3d".
        /// </summary>
        public AssetBundle createFromFile(string subpath) {
			return AssetBundle.LoadFromFile(AssetConst.localCacheURI + subpath + ".unity3d");
		}
        /// <summary>
        /// Returns null for paths not in updateAsset, so the caller can fall back to a stream
        /// asset. A texture is first tried as a raw image file at the cache path; if that fails,
        /// the bundle's main asset is loaded.
        /// </summary>
        public T GetUpdateAssets<T>(string subPath, AssetType type, Texture2D tf = null) where T : UnityEngine.Object {
            T res = null;
            if (updateAsset.Contains(subPath)) {
                switch (type) {
                    case AssetType.texture:
                        Texture2D tt = getCacheTexture(subPath, tf);
                        if (tt != null) {
                            res = tt as T;
                        }
                        break;
                }
                if (res == null) {
                    res = getAssetFromFile<T>(createFromFile(subPath));
                }
            } else {
                return res;
            }
            return res;
        }

        /// <summary>
        /// Returns false without calling cb when the path was not updated. Otherwise it returns
        /// true, and cb always runs later, with null if the load failed.
        /// </summary>
        public bool GetUpdateAssetsAsycn<T>(string subPath, AssetType type, Action<T> cb) where T : UnityEngine.Object {
            if (!updateAsset.Contains(subPath)) {
                return false;
            }
            T res = null;
            string url = AssetConst.www_localCacheURI + subPath + ".unity3d";
            switch (type) {
                case AssetType.texture:
                    Texture2D tt = getCacheTexture(subPath);
                    if (tt != null) {
                        res = tt as T;
                    }
                    break;
                case AssetType.sound:
                    // Sounds are loaded from the bare cached path, without the ".unity3d" suffix.
                    url = AssetConst.www_localCacheURI + subPath;
                    break;
                default:
                    break;
            }
            if (res != null) {
                cb(res);
                return true;
            }
            LoadManager.GetInstance().LoadWWW(url, (an) => {
                if (an.isSucceed) {
                    res = getAssetFromFile<T>(an.www.assetBundle);
                }
                ObjectPool.ReturnInstance(an);
                cb(res);
            });
            return true;
        }

        /// <summary>
        /// 获取本地缓存图片 渲染用
        /// </summary>
        /// <param name="subPath"></param>
        /// <returns></returns>
        private Texture2D getCacheTexture(string subPath, Texture2D tf = null) {
            string fileName = AssetConst.localCacheURI + subPath;
            Texture2D res = null;
            byte[] bs = FileTool.readBytesFromFile(fileName);
            if (bs != null) {
                // When tf is given it is filled; otherwise a new 2x2 texture is made, and Unity's
                // LoadImage resizes it to the image. A file that cannot be read returns null.
                res = tf??new Texture2D(2, 2, TextureFormat.ARGB32, false);
                res.LoadImage(bs);
            }
            return res;
        }

        private List<Texture> ts = new List<Texture>();
        /// <summary>
        /// comPrefab reads from the "comPrefabs" bundle in comm by file name without extension;
        /// that key exists only after loadCom has run, and the lookup throws without it.
        /// </summary>
        public T getStreamAsset<T>(string subPath, AssetType type) where T : UnityEngine.Object {
            T res = null;
            switch (type) {
                case AssetType.comPrefab:
                    res = comm["comPrefabs"].LoadAsset(Path.GetFileNameWithoutExtension(subPath)) as T;
                    break;
                case AssetType.prefab:
                    AssetBundle bundle = AssetBundle.LoadFromFile(AssetConst.localStreamURI + subPath + ".unity3d");
                    res = getAssetFromFile<T>(bundle);
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// Returns false for other asset types, and cb is then not called.
        /// </summary>
        public bool getStreamAssetAsycn<T>(string subPath, AssetType type, Action<T> cb) where T : UnityEngine.Object {
            T res = null;
            switch (type) {
                case AssetType.comPrefab:
                    res = comm["comPrefabs"].LoadAsset(Path.GetFileNameWithoutExtension(subPath)) as T;
                    cb(res);
                    break;
                case AssetType.prefab:
                    string url = AssetConst.www_localStreamURI + subPath + ".unity3d";
                    LoadManager.GetInstance().LoadWWW(url, (an) => {
                        if (an.isSucceed) {
                            res = getAssetFromFile<T>(an.www.assetBundle);
                        }
                        ObjectPool.ReturnInstance(an);
                        cb(res);
                    });
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The undone-download marker for a file is stored in the GameFramework string cache under
        /// a fixed prefix plus the file name.
        /// </summary>
        public string GetUndoneDownFileKey(string filename) {
            string k = GameDefine.UndoneDownFileKey + filename;
            return GameFramework.Util.getCacheString(k);
        }

        /// <summary>
        /// A null version deletes the marker; otherwise the version is cached with the third
        /// argument 1000*60*60*24*3, which is 259,200,000.
        /// </summary>
        public void UpdateDownFile(string filename, string version = null) {
            string k = GameDefine.UndoneDownFileKey + filename;
            if (version == null) {
                GameFramework.Util.deleteString(k);
            } else {
                GameFramework.Util.cacheString(k, version, 1000 * 60 * 60 * 24 * 3);
            }
        }
        /// <summary>
        /// Takes the main asset, then calls Unload(false), which frees the bundle but keeps the
        /// loaded object alive; a null bundle gives null.
        /// </summary>
        private T getAssetFromFile<T>(AssetBundle ab) where T : UnityEngine.Object {
            T t = null;
            if (ab != null) {
                t = ab.mainAsset as T;

                ab.Unload(false);
                ab = null;
            }

            return t;
        }

        /// <summary>
        /// 保存本地版本至文件
        /// </summary>
        private void saveLocalVersion() {
            // Writes ";serverVerNumber;" followed by the entries, so the saved file uses the same
            // layout that getVerNumber and getVerFileMd5 read back.
            StringBuilder vsb = new StringBuilder();
            setVerNumber(vsb, serverVerNumber);
            vsb.Append(dicToVer(localVersion));
            FileTool.WriteAllText(localVersionPath, vsb.ToString());
        }

        /// <summary>
        /// 更新本地版本文件 version
        /// </summary>
        private void udpateLocalVersioin(string file) {
            // Every finished file rewrites the whole version file. After an interrupted update,
            // completed files are therefore already recorded and are skipped by the next diff.
            lock (this) {
                if (!localVersion.ContainsKey(file)) {
                    localVersion.Add(file, updateVersion[file]);
                } else {
                    localVersion[file] = updateVersion[file];
                }
                saveLocalVersion();
            }
        }

        /// <summary>
        /// Clears the GameFramework cache and Unity's bundle cache, then deletes the local cache
        /// folder recursively.
        /// </summary>
        public static void clearCache() {
            GameFramework.Util.clearCache();
            Caching.CleanCache();
            bool rs = FileTool.DeleteDirectory(AssetConst.localCacheURI + "/", true);
            Logger.Info("clearCache---" + rs + ":" + AssetConst.localCacheURI + "/");
        }

        /// <summary>
        /// 返回本地version内容
        /// </summary>
        /// <returns></returns>
        private string getLocalVersion() {
            return FileTool.readAllText(localVersionPath);
        }

		/// <summary>
		/// Passes the bundled version text to cb, or null on failure, and always disposes the node
		/// and returns it to the pool. The return value is always null.
		/// </summary>
		private string getSourceVersion(Action<string> cb) {
			LoadManager.GetInstance().LoadWWW(AssetConst.sourcesVersion, (assetRoot) => {
				if (assetRoot.isSucceed){
					cb(assetRoot.www.text);
				}else{
                    cb(null);
                }
				assetRoot.Dispose();
				ObjectPool.ReturnInstance(assetRoot);
			});
			return null;
		}

        /// <summary>
        /// 转换版本号为 字符串版
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static string dicToVer(Dictionary<string, string> ds) {
            // Each entry is written as ",key:value" and the first comma is removed, e.g. {a:1,
            // b:2} becomes "a:1,b:2". An empty dictionary gives an empty string.
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in ds) {
                sb.Append(','+kv.Key + ':' + kv.Value);
            }
            if (sb.Length > 1) {
                sb.Remove(0, 1);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Reverses dicToVer: it splits on commas, then on colons. A null or empty text gives an
        /// empty dictionary. Add throws on a repeated key, and an entry without a colon throws
        /// IndexOutOfRange.
        /// </summary>
        public static Dictionary<string, string> verToDic(string ver) {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(ver))
                return dic;
            string[] vers = ver.Split(',');
            for (int i = vers.Length - 1; i >= 0; i--) {
                string[] kv = vers[i].Split(':');
                dic.Add(kv[0], kv[1]);
            }
            return dic;
        }

        /// <summary>
        /// Puts a ';' at the front of the builder.
        /// </summary>
        public static void setComFileList(StringBuilder sb) {
            sb.Insert(0,';');
        }

        /// <summary>
        /// Returns the text before the first ';'; a text with no ';' is returned whole.
        /// </summary>
        public static string getComFileList(string source) {
            string[] verSplit = source.Split(';');
            if (verSplit.Length > 0) {
                return verSplit[0];
            }
            return string.Empty;
        }

        /// <summary>
        /// Example: number "12" on "a:h1" gives ";12;a:h1".
        /// </summary>
        public static void setVerNumber(StringBuilder sb, string verNumer) {
            sb.Insert(0, ';' + verNumer + ';');
        }

        /// <summary>
        /// Takes the field between the first and second ';'. A null or empty text gives null, and a
        /// non-empty text without two semicolons throws.
        /// </summary>
        public static string getVerNumber(string source) {
			return string.IsNullOrEmpty(source)?null:source.Split(';')[1];
        }
		/// <summary>
		/// Takes the third ';' field, the entry list. For ";12;a:h1" that is "a:h1".
		/// </summary>
		public static string getVerFileMd5(string source) {
			return string.IsNullOrEmpty(source)?null:source.Split(';')[2];
		}

        /// <summary>
        /// Reads comFileList from the cache if one was downloaded, otherwise from the stream
        /// folder. It then splits the part before ';' into comFileNames and fires the Lua callback
        /// saved by initVersion.
        /// </summary>
        private void loadComFileList() {
            GameFramework.Util.CallMethod("GameManager", "setLoadState", 5);
            // The choice uses only the key in localVersion; whether the file exists is not
            // checked.
            string prefiex = localVersion.ContainsKey("comFileList")?AssetConst.www_localCacheURI:AssetConst.www_localStreamURI;
            string altasUrl = prefiex + "comFileList";
            LoadManager.GetInstance().LoadWWW(altasUrl, (aned) => {
                string text = aned.www.text;
                aned.Dispose();
                ObjectPool.ReturnInstance(aned);
                text = getComFileList(text);
                comFileNames = text.Split(',');
                // The callback is cleared right after the call, so it fires only once per
                // initVersion.
                cb.Call();
                cb = null;
            });
        }

        /// <summary>
        /// Needs comFileNames from loadComFileList. It loads configs, then langs and lua, then
        /// common bundles, each stage starting from the previous stage's callback; after that it
        /// fills updateAsset and calls cbb.
        /// </summary>
        public void loadCom(LuaFunction cbb) {

            LoadedWS loadedConfig = (ans, param) => {
                if (ans == null || ans.Count < 1) {
                    return;
                }
                int totalSuc = 0;
                for (int i = ans.Count - 1; i >= 0; i--) {
                    AssetNode an = ans[i];
                    if (an.isSucceed) {
                        // Names are cut at the first dot, e.g. "Configs/item.unity3d" becomes
                        // "Configs/item". A name without a dot makes Remove throw.
                        string name = an.name.Remove(an.name.IndexOf("."));
                        if (!configUpdateMap.ContainsKey(name)) {
                            TextAsset textAsset = an.www.assetBundle.mainAsset as TextAsset;
                            if (textAsset != null) {
                                configUpdateMap.Add(name, textAsset.text);
                            }
                        }
                        an.Dispose();
                        totalSuc++;
                    }
                    ObjectPool.ReturnInstance(an);
                }
            };
            LoadedWS loadedLangs = (ans, param) => {
                if (ans == null || ans.Count < 1) {
                    return;
                }
                int totalSuc = 0;
                for (int i = ans.Count - 1; i >= 0; i--) {
                    AssetNode an = ans[i];
                    if (an.isSucceed) {
                        // Names starting with "lua" go to luaUpdateMap; all other names in this
                        // batch go to langUpdateMap.
                        Dictionary<string, string> lup = an.name.IndexOf("lua") == 0?luaUpdateMap:langUpdateMap;
                        string name = an.name.Remove(an.name.IndexOf("."));
                        if (!lup.ContainsKey(name)) {
                            TextAsset textAsset = an.www.assetBundle.mainAsset as TextAsset;
                            if (textAsset != null) {
                                lup.Add(name, textAsset.text);
                            }
                        }
                        an.Dispose();
                        totalSuc++;
                    }
                    ObjectPool.ReturnInstance(an);
                }
            };
            LoadedWS loadedCom = (ans, param) => {
                if (ans == null || ans.Count < 1) {
                    return;
                }
                int totalSuc = 0;
                for (int i = ans.Count - 1; i >= 0; i--) {
                    AssetNode an = ans[i];
                    if (an.isSucceed) {
                        if (!comm.ContainsKey(an.name)) {
                            // The bundle is kept loaded, so its assets can be read later through
                            // getStreamAsset.
                            comm.Add(an.name, an.www.assetBundle);
                        }
                        totalSuc++;
                    }
                    ObjectPool.ReturnInstance(an);
                }
            };
            LoadedWS loadedUpdate = (ans, param) => {
                if (ans == null || ans.Count < 1) {
                    return;
                }
                int totalSuc = 0;
                for (int i = ans.Count - 1; i >= 0; i--) {
                    AssetNode an = ans[i];
                    if (an.isSucceed) {
                        if (!update.ContainsKey(an.name)) {
                            update.Add(an.name, an.www.assetBundle);
                        }
                        totalSuc++;
                    }
                    ObjectPool.ReturnInstance(an);
                }
            };
            // Each stage reassigns bl and ls, so Progress follows the batch that is currently
            // running.
            state = 3;
            GameFramework.Util.CallMethod("GameManager", "setLoadState", 6);
            List<AssetNode> ls = GetConfigAssets();
            bl = LoadManager.GetInstance().LoadWWWs(ls, (ans, param) => {
                loadedConfig(ans, param);
                
                GameFramework.Util.CallMethod("GameManager", "setLoadState", 7);
                ls = GetLangAssets();
                bl = LoadManager.GetInstance().LoadWWWs(ls, (ans1, param1) => {
                    loadedLangs(ans1, param1);
                    GameFramework.Util.CallMethod("GameManager", "setLoadState", 8);
                    ls = GetComAssets();
                    bl = LoadManager.GetInstance().LoadWWWs(ls, (ans2, param2) => {
                        loadedCom(ans2, param2);
                        // Its only effect that matters here is filling updateAsset before cbb
                        // runs.
                        ls = GetUpdateAssets();
                        cbb.Call();
                        return;
                    }, 5);
                }, 5);
            }, 5);
        }

        /// <summary>
        /// Polls every 0.05 s until the node's main asset is a Texture, then stores it in ts,
        /// unloads the bundle and returns the node to the pool.
        /// </summary>
        private void assetHandler(AssetNode an) {
            Texture tt = an.www.assetBundle.mainAsset as Texture;
            if (tt) {
                ts.Add(tt);
                an.www.assetBundle.Unload(false);
                ObjectPool.ReturnInstance(an);
            } else {
                Timer.invoke(() => { assetHandler(an); }, .05f, 1);
            }
        }

        /// <summary>
        /// Every local entry under "Configs" is loaded from the cache folder.
        /// </summary>
        public List<AssetNode> GetConfigAssets() {
            string prefix = AssetConst.www_localCacheURI;
            List<AssetNode> ans = new List<AssetNode>();
            foreach (KeyValuePair<string, string> kv in localVersion) {
                if (kv.Key.IndexOf("Configs") == 0) {
                    AssetNode an = getAssetNode(prefix + kv.Key, kv.Key);
                    ans.Add(an);
                }
            }
            return ans;
        }
        public List<AssetNode> GetLangAssets() {
            string prefix = AssetConst.www_localCacheURI;
            List<AssetNode> ans = new List<AssetNode>();
            foreach (KeyValuePair<string, string> kv in localVersion) {
                // Lang and lua files are loaded together; loadCom sorts them into two maps by
                // prefix.
                if (kv.Key.IndexOf("Langs") == 0 || kv.Key.IndexOf("lua") == 0) {
                    AssetNode an = getAssetNode(prefix + kv.Key, kv.Key);
                    ans.Add(an);
                }
            }
            return ans;
        }

        /// <summary>
        /// Each listed common file comes from the cache if localVersion has its key, else from the
        /// stream folder. Empty or one-character entries, such as the piece after a trailing comma,
        /// are skipped.
        /// </summary>
        public List<AssetNode> GetComAssets() {
            string prefix = AssetConst.www_localStreamURI;
            string prefixCache = AssetConst.www_localCacheURI;
            string prefixx = null;
            List<AssetNode> ans = new List<AssetNode>();
            for (int i = comFileNames.Length - 1; i >= 0; i--) {
                string fileName = comFileNames[i];
                if (string.IsNullOrEmpty(fileName) || fileName.Length < 2) continue;
                if (localVersion.ContainsKey(fileName)) {
                    prefixx = prefixCache;
                } else {
                    prefixx = prefix;
                }
                // The node name is the file name without directory or extension, and it becomes
                // the key in comm.
                AssetNode an = getAssetNode(prefixx + fileName, Path.GetFileNameWithoutExtension(fileName));
                ans.Add(an);
            }
            return ans;
        }

        /// <summary>
        /// Adds every non-common local entry to updateAsset, cut at its first dot. For example,
        /// "UI/bag.unity3d" becomes "UI/bag", and a key whose dot is at index 0 is kept whole.
        /// </summary>
        public List<AssetNode> GetUpdateAssets() {
            string prefix = AssetConst.www_localCacheURI;
            List<AssetNode> ans = new List<AssetNode>();
            foreach (KeyValuePair<string, string> kv in localVersion) {
                if (AssetConst.isComAsset(kv.Key))
                    continue;
                int dot = kv.Key.IndexOf(".");
                string subPath = dot > 0 ? kv.Key.Remove(dot) : kv.Key;
                updateAsset.Add(subPath);
            }
            return ans;
        }

        /// <summary>
        /// Builds the module prefab path as "UI/" plus the main prefab name plus ".unity3d". Each
        /// path is taken from the cache if localVersion has it, else from the stream folder.
        /// </summary>
        public AssetNode[] GetModuleAssets(string moduleName) {
            string prefix = null;
            string fileName = "UI/" + AssetConst.getMainPrefabName(moduleName) + ".unity3d";
            if (localVersion.ContainsKey(fileName)) {
                prefix = AssetConst.www_localCacheURI;
            } else {
                prefix = AssetConst.www_localStreamURI;
            }
            AssetNode modulePrefab = getAssetNode(prefix + fileName);
            AssetNode[] ans = null;
            List<string> dependList = ModuleDepend.getModuleDepend(moduleName);
            if (dependList != null && dependList.Count > 0) {
                ans = new AssetNode[dependList.Count + 1];
                for (int i = 0; i < dependList.Count; i++) {
                    string file = dependList[i] + ".unity3d";
                    if (localVersion.ContainsKey(file)) {
                        prefix = AssetConst.www_localCacheURI;
                    } else {
                        prefix = AssetConst.www_localStreamURI;
                    }
                    ans[i] = getAssetNode(prefix + file);
                }
            } else {
                ans = new AssetNode[1];
            }
            // Dependencies fill the lower slots and the module prefab goes in the last one. With
            // two dependencies the array length is 3 and the prefab sits at index 2.
            ans[ans.Length - 1] = modulePrefab;
            return ans;
        }

        /// <summary>
        /// Returns the cache path when startMovie was updated, else the bare name "startMovie".
        /// </summary>
        public string getStartMoviePath() {
            if (updateAsset.Contains("startMovie")) {
                return AssetConst.localCacheURI + "startMovie";
            } else {
                return "startMovie";
            }
        }

        #region
        /// <summary>
        /// Nodes come from ObjectPool; callers hand them back with ObjectPool.ReturnInstance when
        /// done.
        /// </summary>
        public static AssetNode getAssetNode(string url, string name = null, string version = null, LoadedWWW cb = null, string cachePath = null) {
            AssetNode res = ObjectPool.GetInstance<AssetNode>();
            res = res.init(name, url, version, cb, cachePath);
            return res;
        }
        #endregion

        #region
        /// <summary>
        /// Set to 1 by initVersion, 2 by loadUpdate and 3 by loadCom.
        /// </summary>
        public int state {
            get;
            private set;
        }

        #endregion

        #region
        /// <summary>
        /// Drops all loaded text maps and update records, unloads every kept bundle with its
        /// objects, cancels both batch loaders and drops the Lua callback.
        /// </summary>
        public void Clear() {
            configUpdateMap.Clear();
            langUpdateMap.Clear();
            luaUpdateMap.Clear();
            updateAsset.Clear();
            foreach (AssetBundle bundle in comm.Values) {
                if (bundle) {
                    // The Unity object check skips bundles that are already destroyed.
                    bundle.Unload(true);
                }
            }
            comm.Clear();
            foreach (AssetBundle bundle in update.Values) {
                if (bundle) {
                    bundle.Unload(true);
                }
            }
            update.Clear();
            if (bl != null) { bl.Clear(); bl = null; }
            if (bll != null) { bll.Clear(); bll = null; }
            cb = null;
        }

        public void Init() {

        }

        /// <summary>
        /// Acts only while GameDefine.GameLoadState is 3 or 4. Once the count equals decomSum it
        /// saves the version file if anything was downloaded and then moves on to the common file
        /// list.
        /// </summary>
        public void Step() {
            if (GameDefine.GameLoadState != 4 && GameDefine.GameLoadState != 3)
				return;
			if (_decompressCount == decomSum) {
                // With no downloads, each file was already saved and nothing changed, so the write
                // is skipped.
                if (decomSum != 0) {
                    saveLocalVersion();
                }
                // Assumes initUpdate has already assigned serverVersion.
                serverVersion.Clear();
				loadComFileList();
            }
		}
		#endregion

        #region 下载速度

        /// <summary>
        /// Sum of the declared sizes of the files chosen in initUpdate, in bytes.
        /// </summary>
        public long downTotalLen { get; private set; }

        public long downCurrentLen {
            get {
                if (bll == null) return 0;
                return bll.bytesDownloaded;
            }
        }
        private long _downSpeed = 0;
        private long downLast = 0;
        /// <summary>
        /// Samples at most once every 100 ms and returns the last value between samples.
        /// </summary>
        public long downSpeed {
            get {
                if (bll == null) return 0;
                long curTick = DateTime.Now.Ticks;
                // A tick is 100 ns, so dividing by 10000 gives milliseconds.
                float span = (curTick - lastTime) / 10000f;
                if (span < 100) {
                    return _downSpeed;
                }
                long nowv = bll.bytesDownloaded;
                // Bytes per second: 500,000 new bytes over 250 ms gives 500,000 * 4 = 2,000,000.
                _downSpeed = (long)((nowv - downLast) * (1000 / span));
                downLast = nowv;
                lastTime = curTick;
                return _downSpeed;
            }
        }

        private BatLoader bll;
        private float progr;

        private long lastTime;

        #endregion
    }

    /// <summary>
    /// Wraps protobuf-net's default runtime model to turn messages into byte arrays and back.
    /// </summary>
    public class SerializerPB {
        public SerializerPB() {
        }

        public static T BytesToMsg<T>(byte[] bs) {

            return (T)BytesToMsg(typeof(T), bs);
        }
        public static object BytesToMsg(Type t, byte[] bs) {
            object res = null;
            // Passing null as the existing value makes protobuf-net create a new instance of t.
            using (MemoryStream ms = new MemoryStream(bs)) {
                res = ProtoBuf.Meta.RuntimeTypeModel.Default.Deserialize(ms, null, t);
            }
            return res;
        }

        /// <summary>
        /// The type is resolved at runtime from the object, so no generic argument is needed.
        /// </summary>
        public static byte[] MsgToBytes(object t) {
            byte[] res = null;
            using (MemoryStream ms = new MemoryStream()) {
                ProtoBuf.Serializer.NonGeneric.Serialize(ms, t);
                res = ms.ToArray();
            }
            return res;
        }
    }
}
