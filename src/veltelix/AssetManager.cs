/*
 * Loads the game's text, Lua and Unity assets, and keeps the loaded module prefabs and their
 * AssetBundles alive until they are destroyed. Single assets are looked up in a fixed order: the
 * downloaded update held by VersionManager, then the streaming assets, then Resources. Module
 * bundles are fetched as one batch through LoadManager and cached by module name in modulesAsset.
 * The live modules themselves are registered separately through AddModule. Modules marked
 * permanent are only hidden when closed, unless a forced destroy is asked for. Clear tears
 * everything down in a fixed order and ends with a garbage collection.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using GameFramework;
using LuaInterface;
using PureMVC.Patterns;
using Object = UnityEngine.Object;

namespace veltelix
{
    /// <summary>
    /// Implements IClear, IInit and IStep, but only Clear does any work; Init and Step are empty.
    /// </summary>
    public class AssetManager : View, IClear, IInit, IStep
	{

		/// <summary>
		/// The batch loader of the most recent loadModule download, read by getPress; it is set
		/// back to null when that batch completes.
		/// </summary>
		public BatLoader bl;
        
        /// <summary>
        /// Value of Time.realtimeSinceStartup at the last Resources.UnloadUnusedAssets call, used
        /// to throttle that call to once per second.
        /// </summary>
        private float lastUnloadTime = 0f;
        /// <summary>
        /// Names of permanent modules; it is a list, so the same name can be added twice and
        /// lookups are linear.
        /// </summary>
        private readonly IList<string> sceneMoudles = new List<string>();
        /// <summary>
        /// Module name to a map of bundle file name (without extension) to loaded AssetBundle,
        /// filled by loadModule's completion callback.
        /// </summary>
        private Dictionary<string, IDictionary<string, AssetBundle>> modulesAsset = new Dictionary<string, IDictionary<string, AssetBundle>>(); 
        /// <summary>
        /// Live modules by name; the first registration of a name wins.
        /// </summary>
        private IDictionary<string, BaseModule> ms = new Dictionary<string, BaseModule>();
        /// <summary>
        /// The permanent subset of ms; DestroyModule only hides these unless destroy is true.
        /// </summary>
        private IDictionary<string, BaseModule> oftenModule = new Dictionary<string, BaseModule>();

		/// <summary>
		/// Objects kept across scene loads by registerDontDestroyObject, keyed by a caller-chosen
		/// name.
		/// </summary>
		private IDictionary<string, UnityEngine.Object> resdientObjects = new Dictionary<string, UnityEngine.Object>();
		/// <summary>
		/// One-shot data handed between module opens; see getModuleCache.
		/// </summary>
		private readonly Dictionary<string, object> moduleData = new Dictionary<string,object>();
        private static AssetManager instance = null;
        /// <summary>
        /// Lazily fetches the instance from LuaHelper and caches it; this class never creates one
        /// itself.
        /// </summary>
        public static AssetManager GetInstance()
        {
            if (instance == null)
            {
                instance = GameFramework.LuaHelper.GetAssetManager();
            }
            return instance;
        }

        /// <summary>
        /// Marks a module as permanent; this must happen before AddModule for the module to land in
        /// oftenModule.
        /// </summary>
        public void AddPermanentMoudle(string moduleName)
        {
            sceneMoudles.Add(moduleName);
        }
        public bool IsPermanentMoudle(string moduleName)
        {
            if (sceneMoudles.Contains(moduleName))
            {
                return true;
            }
            return false;
        }

		/// <summary>
		/// Looks in the config update map under "Configs/"+name first and falls back to Resources
		/// only when that lookup gives null; returns null when the TextAsset is missing or its text
		/// is empty.
		/// </summary>
		public string loadConfigStr(string name){
			name = "Configs/" + name; 
			string str = null;
			VersionManager.GetInstance().configUpdateMap.TryGetValue(name, out str);
			if(str == null){
				TextAsset ta = loadFromResources<TextAsset>(name);
				if(ta == null || string.IsNullOrEmpty(ta.text)){
					return null;
				}
				str = ta.text;
			}
			return str;
		}

		/// <summary>
		/// Same as loadConfig with no id key, '~' as field separator and '\n' as line separator.
		/// </summary>
		public ConfigObject loadConfigSlim(string name){
			return loadConfig(name, null, '~', '\n');
		}

		/// <summary>
		/// Always returns a new ConfigObject, even when loadConfigStr gave null; what initConfig
		/// does with null is up to ConfigObject.
		/// </summary>
		public ConfigObject loadConfig(string name, string idKey = null, char split = '~', char newLine = '\n'){
			ConfigObject co = new ConfigObject();
			co.initConfig(loadConfigStr(name), idKey, split, newLine, name);
			return co;
		}

		/// <summary>
		/// Same lookup as loadConfigStr, with "Langs/" as the prefix and langUpdateMap as the
		/// update source.
		/// </summary>
		public string loadLang(string name){
			name = "Langs/" + name; 
			string str = null;
			VersionManager.GetInstance().langUpdateMap.TryGetValue(name, out str);
			if(str == null){
				TextAsset ta = loadFromResources<TextAsset>(name);
				if(ta == null || string.IsNullOrEmpty(ta.text)){
					return null;
				}
				str = ta.text;
			}
			return str;
		}

        /// <summary>
        /// Returns two parallel lists, Lua sources and their chunk names; index i of one matches
        /// index i of the other. Example: module Bag whose main file contains requireLua "Panel"
        /// yields names [Bag, Bag_Panel] with the text of lua/Bag/Bag and lua/Bag/Panel.
        /// </summary>
        public object[] loadLuaModule(string moduleName)
        {
            List<string> luas = new List<string>();
            
            string natveLua = loadLua(moduleName + "/" + moduleName);
            List<string> moduleNames = new List<string>();
            StringBuilder sb = new StringBuilder();
            // With no main file, no dependencies are scanned and both lists come back empty.
            if (!string.IsNullOrEmpty(natveLua)) {
                moduleNames.Add(moduleName);
                luas.Add(natveLua);
                // Matches each requireLua statement followed by a quoted name; the non-greedy .*?
                // stops at the first closing quote.
                var regex = new Regex("requireLua \".*?\"");
                var mc = regex.Matches(natveLua);
                for (int i = 0; i < mc.Count; i++)
                {
                    string str = mc[i].Value;
                    var arr = str.Split(' ');
                    // The second space-separated token with its quotes removed is the sub-file
                    // name inside the module folder.
                    var sub = arr[1].Replace("\"", string.Empty);
                    
                    string content = loadLua(moduleName+"/"+sub);
                    // Sub-files that resolve to nothing are skipped in the lists, but are still
                    // listed in the log line below.
                    if (!string.IsNullOrEmpty(content))
                    {
                        moduleNames.Add(moduleName + "_" + sub);
                        luas.Add(content);
                    }
                    sb.Append(str + ",");
                }
            }
            Logger.Info("loadLuaModule,moduleName=" + moduleName + 
                ",luaNum=" + luas.Count + ":" +
                sb.ToString());
            return new object[] { luas, moduleNames};
        }

        /// <summary>
        /// An empty or missing entry in the Lua update map falls back to Resources; returns null
        /// when neither source has the file.
        /// </summary>
        public string loadLua(string name)
        {
            name = "lua/" + name;
            string content = null;
            VersionManager.GetInstance().luaUpdateMap.TryGetValue(name, out content);
            if (string.IsNullOrEmpty(content))
            {                
                var ta = loadFromResources<TextAsset>(name);
                // Unity's bool conversion on Object, so a missing TextAsset leaves content null.
                if (ta)
                {
                    content = ta.text;
                }
            }
            return content;
        }

        /// <summary>
        /// Every ".lua" and ".txt" in the name is removed before lookup, so "Bag/Panel.lua" becomes
        /// "lua/Bag/Panel".
        /// </summary>
        public byte[] loadLuaBytes(string name)
        {
            name = name.Replace(".lua", string.Empty);
            name = name.Replace(".txt", string.Empty);
            name = "lua/" + name;
            string content = null;
            byte[] bytes = null;
            VersionManager.GetInstance().luaUpdateMap.TryGetValue(name, out content);
            if (string.IsNullOrEmpty(content))
            {
                var ta = loadFromResources<TextAsset>(name);
                if (ta)
                {
                    bytes = ta.bytes;
                }
            }
            else
            {
                // Update-map text is re-encoded as UTF-8; Resources text is returned as its raw
                // bytes.
                bytes = System.Text.Encoding.UTF8.GetBytes(content);
            }
            return bytes;
        }

        public GameObject getMainFromAssets(string moduleName)
        {
            return Util.LoadPrefab("UI/" + AssetConst.getMainPrefabName(moduleName), AssetConst.assetBundles);
        }

        public GameObject getMainScene(string moduleName)
        {
            return GameObject.Find(AssetConst.getMainName(moduleName));
        }

        /// <summary>
        /// Finds the module's main bundle by its main prefab name and returns the prefab. The
        /// bundle's mainAsset is tried first, then the asset named by getMainName. Null inputs or
        /// an empty map log an error and give null.
        /// </summary>
        public GameObject getMainFromBundles(IDictionary<string, AssetBundle> ws, string moduleName)
        {
            if (ws == null || ws.Count < 1 || moduleName == null || moduleName.Length < 1)
            {
                Logger.Error("AssetManager.getMainBundle(),args Error");
                return null;
            }
            AssetBundle m = null;
            ws.TryGetValue(AssetConst.getMainPrefabName(moduleName), out m);
            GameObject go = null;
            if (m != null)
            {
                go = (GameObject)m.mainAsset;
                if (go == null && moduleName != null)
                {
                    go = (GameObject)m.LoadAsset(AssetConst.getMainName(moduleName), typeof(GameObject));
                }
                // For permanent modules the bundle is unloaded with false: its compressed data is
                // freed, but the returned prefab stays loaded.
                if (go && sceneMoudles.Contains(moduleName))
                {
                    m.Unload(false);
                }
            }
            return go;
        }

        /// <summary>
        /// Maps AssetGetType to an AssetType and a Unity type and forwards the result to the Lua
        /// function. Texture, Texture2D and UITexture all load as Texture under AssetType.texture.
        /// An unmatched type never calls func.
        /// </summary>
        public void getGameAssetAsync(AssetGetType type, string path, LuaFunction func)
        {
            if (type == AssetGetType.ComPrefab)
            {
                getAssetAsync<GameObject>(AssetType.comPrefab, path, delegate(GameObject rs)
                {
                    if (func != null)
                    {
                        func.Call(rs);
                    }
                });
            }
            else if (type == AssetGetType.GameObject)
            {
                getAssetAsync<GameObject>(AssetType.prefab, path, delegate(GameObject rs)
                {
                    if (func != null)
                    {
                        func.Call(rs);
                    }
                });
            }
            else if (type == AssetGetType.Texture)
            {
                getAssetAsync<Texture>(AssetType.texture, path, delegate(Texture rs)
                {
                    if (func != null)
                    {
                        func.Call(rs);
                    }
                });
            }
            else if (type == AssetGetType.Texture2D)
            {
                getAssetAsync<Texture>(AssetType.texture, path, delegate(Texture rs)
                {
                    if (func != null)
                    {
                        func.Call(rs);
                    }
                });
            }
            else if (type == AssetGetType.UITexture)
            {
                getAssetAsync<Texture>(AssetType.texture, path, delegate(Texture rs)
                {
                    if (func != null)
                    {
                        func.Call(rs);
                    }
                });
            }
            else if (type == AssetGetType.Audio)
            {
                getAssetAsync<AudioClip>(AssetType.sound, path, delegate(AudioClip rs)
                {
                    if (func != null)
                    {
                        func.Call(rs);
                    }
                });
            }
            else if (type == AssetGetType.Text)
            {
                getAssetAsync<TextAsset>(AssetType.config, path, delegate(TextAsset rs)
                {
                    if (func != null)
                    {
                        func.Call(rs);
                    }
                });
            }
        }

        /// <summary>
        /// Synchronous counterpart of getGameAssetAsync with the same type mapping; tf is passed
        /// through to the update lookup, and an unmatched type returns null.
        /// </summary>
        public Object getGameAsset(AssetGetType type, string path, Texture2D tf = null)
        {
            if (type == AssetGetType.ComPrefab)
            {
                return getAsset<GameObject>(AssetType.comPrefab, path, tf);
            }
            else if (type == AssetGetType.GameObject)
            {
                return getAsset<GameObject>(AssetType.prefab, path, tf);
            }
            else if (type == AssetGetType.Texture)
            {
                return getAsset<Texture>(AssetType.texture, path, tf);
            }
            else if (type == AssetGetType.Texture2D)
            {
                return getAsset<Texture>(AssetType.texture, path, tf);
            }
            else if (type == AssetGetType.UITexture)
            {
                return getAsset<Texture>(AssetType.texture, path, tf);
            }
            else if (type == AssetGetType.Audio)
            {
                return getAsset<AudioClip>(AssetType.sound, path, tf);
            }
            else if (type == AssetGetType.Text)
            {
                return getAsset<TextAsset>(AssetType.config, path, tf);
            }
            return null;
        }

        /// <summary>
        /// Tries the update, then the streaming assets, then Resources, stopping at the first
        /// non-null result; logs an error and returns null when all three miss.
        /// </summary>
        private T getAsset<T>(AssetType type, string path, Texture2D tf = null) where T : UnityEngine.Object
        {
            T asset = null;
            asset = VersionManager.GetInstance().GetUpdateAssets<T>(path, type, tf);
            if (asset == null)
            {
                asset = VersionManager.GetInstance().getStreamAsset<T>(path,type);
            }
            if (asset == null)
            {
                asset = loadFromResources<T>(path);
            }
            if (asset == null)
            {
                Logger.Error("getAsset没有找到..." + type + ":" + path);
            }
            return asset;
        }

		/// <summary>
		/// The downloaded update is tried first, then the streaming assets. When VersionManager
		/// accepts the request it owns cb and this returns at once. Otherwise Resources is tried
		/// and cb runs synchronously, with null on a miss.
		/// </summary>
		public void getAssetAsync<T>(AssetType type, string path, Action<T> cb) where T : UnityEngine.Object{
			T asset = null;
			if(VersionManager.GetInstance().GetUpdateAssetsAsycn(path, type, cb) || VersionManager.GetInstance().getStreamAssetAsycn(path, type, cb)){
				return;
			}
			if (asset == null)
			{
                asset = loadFromResources<T>(path);
			}
            if (asset == null)
            {
                Logger.Error("getAssetAsync没有找到..." + type + ":" + path);
            }
            cb(asset);
		}
        /// <summary>
        /// Async 音频资源加载
        /// </summary>
        public void getMusicAssetAsync<T>(AssetType type, string path, Action<T> cb, string abName,int tp) where T : UnityEngine.Object
        {
            // Same flow as getAssetAsync without the update lookup, and the fallback is
            // Util.LoadAudioClip with abName and tp instead of Resources.
            T asset = null;
            if (VersionManager.GetInstance().getStreamAssetAsycn(path, type, cb))
            {
                return;
            }
            if (asset == null)
            {
                // The clip is cast through object to T, so T must be AudioClip or one of its base
                // types, or a non-null result throws.
                asset = (T)(object)Util.LoadAudioClip(path, abName, tp);
            }
            if (asset == null)
            {
                Logger.Error("getAssetAsync没有找到..." + type + ":" + path);
            }
            cb(asset);
        }

        /// <summary>
        /// A thin wrapper over Loader that casts to T; the cast throws if Loader returns an object
        /// of another type.
        /// </summary>
        public T loadFromResources<T>(string path) where T : Object
        {
            return (T)Loader.loadFromResources(path, typeof(T));
        }
        public T[] loadAllFromResources<T>(string path) where T : Object
        {
            return (T[])Loader.loadAllFromResources(path, typeof(T));
        }
        /// <summary>
        /// Progress of the current module download, or 0 when none is running.
        /// </summary>
        public float getPress()
        {
            return bl != null ? bl.Progress : 0f;
        }
        /// <summary>
        /// Calls cb(prefab, bundleMap, param). Without versioning, or when the module has no
        /// assets, both are null. A cached module gives the cached map with a null prefab, and no
        /// new download is started.
        /// </summary>
        public void loadModule(string name, LuaFunction cb, ViewData param)
        {
            if (!GameDefine.Use_Version)
            {
                if (cb != null) cb.Call(null, null, param);
                return;
            }
            if (modulesAsset.ContainsKey(name))
            {
                if (cb != null) cb.Call(null, modulesAsset[name], param);
                return;
            }
            var ans = VersionManager.GetInstance().GetModuleAssets(name);
            if (ans == null || ans.Length < 1)
            {
                if (cb != null)
                {
                    cb.Call(null, null, param);
                }
                    
                return;
            }
            // Downloads all module bundles with at most 5 loads at a time; bl is replaced, so
            // getPress tracks only this batch.
            bl = LoadManager.GetInstance().LoadWWWs(new List<AssetNode>(ans), delegate(IList<AssetNode> ans1, object param1)
            {
                IDictionary<string, AssetBundle> handlerMap = new Dictionary<string, AssetBundle>();
                for (int i = 0; i < ans1.Count; i++)
                {
                    AssetNode an = ans1[i];
                    // Failed nodes are left out, so the map can have fewer entries than the node
                    // list; every node goes back to the pool either way.
                    if (an.isSucceed)
                    {
                        handlerMap.Add(Path.GetFileNameWithoutExtension(an.url), an.www.assetBundle);
                    }
                    ObjectPool.ReturnInstance<AssetNode>(an);
                }
                bl = null;
                // The map is cached before the callback, so a second loadModule for this name is
                // answered from modulesAsset.
                modulesAsset.Add(name, handlerMap);
                GameObject go = null;
                // param is read here, so it must not be null whenever the module has assets to
                // download.
                if (param.hasScene)
                {
                }
                else
                {
                    string prefabName = AssetConst.getMainPrefabName(name);
                    // Without a scene, the already-present object named after the main prefab gets
                    // a LuaBehaviour whose event receiver is name+"Controler"; go stays null if no
                    // such object exists.
                    go = GameObject.Find(prefabName);
                    if (go != null)
                    {
                        LuaBehaviour lb = go.AddComponent<LuaBehaviour>();
                        lb.OnInit(null, null);
                        lb.luaEventAccepterName = name + "Controler";
                    }
                }
                if (cb != null)
                {
                    cb.Call(go, handlerMap, param);
                }
            }, 5, param, null);
        }

        /// <summary>
        /// Unloads every cached bundle with true, which also destroys the objects loaded from it,
        /// then empties both map levels.
        /// </summary>
        public void DestroyModulesAsset()
        {
            foreach (KeyValuePair<string, IDictionary<string, AssetBundle>> kv in modulesAsset)
            {
                IDictionary<string, AssetBundle> kvs = kv.Value;
                foreach (KeyValuePair<string, AssetBundle> kv1 in kvs)
                {
                    AssetBundle ab = kv1.Value;
                    if (ab)
                    {
                        ab.Unload(true);
                    }    
                }
                kvs.Clear();
            }
            modulesAsset.Clear();
        }

        /// <summary>
        /// Destroys each module's main object and forgets all modules; the cached bundles are left
        /// to DestroyModulesAsset.
        /// </summary>
        public void DestroyAllModule()
        {
            foreach (var m in ms.Values)
            {
                Object.Destroy(m.mainAsset);
            }
            ms.Clear();
            oftenModule.Clear();
        }

        public BaseModule getModule(string name)
        {
            BaseModule bm = null;
            ms.TryGetValue(name, out bm);
            return bm;
        }

        /// <summary>
        /// A second AddModule with the same name is ignored, so the first module stays registered.
        /// </summary>
        public void AddModule(string name, BaseModule module)
        {
            if (!ms.ContainsKey(name))
            {
                ms.Add(name, module);
                if (sceneMoudles.Contains(name))
                {
                    AddOften(name, module);
                }
            }
        }
        public void DestroyModule(string name)
        {
            DestroyModule(name, false);
        }

        /// <summary>
        /// With destroy false, a permanent module is only hidden and keeps its object and bundles.
        /// Any other case removes it from both module maps, destroys its object, fully unloads its
        /// bundles and requests an unused-asset sweep.
        /// </summary>
        public void DestroyModule(string name, bool destroy)
        {

            if (!destroy && oftenModule.ContainsKey(name))
            {
                oftenModule[name].hideModule();
            }
            else
            {
                if (ms.ContainsKey(name))
                {
                    var bm = ms[name];
                    ms.Remove(name);
                    oftenModule.Remove(name);
                    Object.Destroy(bm.mainAsset);
                }
                if (modulesAsset.ContainsKey(name))
                {
                    foreach (var assetBundle in modulesAsset[name].Values)
                    {
                        if(assetBundle)
                            assetBundle.Unload(true);
                    }
                    modulesAsset.Remove(name);
                }
                //模块资源一次一考虑释放
                UnloadUnusedAssets();
            }
        }

        private void AddOften(string name, BaseModule bm)
        {
            if (!oftenModule.ContainsKey(name))
            {
                oftenModule.Add(name, bm);
            }
        }

        public BaseModule getOftenModule(string name)
        {
            if (oftenModule.ContainsKey(name))
            {
                return oftenModule[name];
            }
            return null;
        }

		/// <summary>
		/// Returns false for a null name or object, or when the name is taken, leaving the first
		/// registration in place; otherwise the object survives scene loads until destroyed by
		/// name.
		/// </summary>
		public bool registerDontDestroyObject(string name, UnityEngine.Object o){
			if (name == null || o == null)
			{
				return false;
			}
			if (resdientObjects.ContainsKey(name)) {
				return false;
			}
			UnityEngine.Object.DontDestroyOnLoad(o);
			resdientObjects.Add(name, o);
			return true;
		}

		/// <summary>
		/// Unknown names are ignored.
		/// </summary>
		public void destroyDontDestroyObject(string name){
			if (resdientObjects.ContainsKey(name)) {
				UnityEngine.Object.Destroy(resdientObjects[name]);
				resdientObjects.Remove(name);
			}
		}

		private void destroyAllDontDestroyObject(){
			if (resdientObjects.Count > 0) {
				// The values are copied and the map is cleared before the objects are destroyed.
				IList<UnityEngine.Object> os = new List<UnityEngine.Object>(resdientObjects.Values);
				resdientObjects.Clear();
				foreach(UnityEngine.Object o in os){
					UnityEngine.Object.Destroy(o);
				}
				os.Clear();
			}
		}
        /// <summary>
        /// thorough true also destroys objects loaded from the bundle; false frees only the
        /// bundle's own data.
        /// </summary>
        public void UnloadBundle(AssetBundle b, bool thorough = false)
        {
            if (b != null)
            {
                b.Unload(thorough);
                b = null;
            }
        }
        public void UnloadAsset(Object o)
        {
            if (o != null)
            {
                Resources.UnloadAsset(o);
                o = null;
            }
        }
        /// <summary>
        /// Runs Resources.UnloadUnusedAssets at most once per second. Example: a sweep at 10.0 s
        /// makes a call at 10.5 s do nothing, while a call at 11.2 s sweeps and records 11.2.
        /// </summary>
        public void UnloadUnusedAssets()
        {
            float elapseSeconds = Time.realtimeSinceStartup;
            if (elapseSeconds - lastUnloadTime > 1f)
            {
                Resources.UnloadUnusedAssets();
                lastUnloadTime = elapseSeconds;
            }
        }
        /// <summary>
        /// GC.Collect runs every time, even when the throttled unload is skipped.
        /// </summary>
        public void gc()
        {
            UnloadUnusedAssets();

            System.GC.Collect();
        }

        /// <summary>
        /// Forgets module references without destroying their objects or unloading their bundles.
        /// </summary>
        public void changeScene()
        {
            ms.Clear();
            oftenModule.Clear();
        }
		/// <summary>
		/// Empties the object pool and module cache, destroys resident objects, then modules, then
		/// unloads all bundles. gc comes last so it runs after everything is released, though its
		/// unload step still obeys the one-second throttle.
		/// </summary>
		public void Clear(){
            ObjectPool.Clear();
			moduleData.Clear ();
			destroyAllDontDestroyObject ();
            DestroyAllModule();
			DestroyModulesAsset();
            gc();
		}

        public void Init()
        {

        }

        public void Step()
        {

        }
        /// <summary>
        /// Replaces any earlier entry, so the last value set wins.
        /// </summary>
        public  void setModuleCache(string moduleName, object data)
        {
            clearModuleCache(moduleName);
            moduleData.Add(moduleName, data);
        }
        /// <summary>
        /// Read-once: the entry is removed on read, so a second call returns null.
        /// </summary>
        public  object getModuleCache(string moduleName)
        {
            object ret = moduleData.ContainsKey(moduleName) ? moduleData[moduleName] : null;
            clearModuleCache(moduleName);
            return ret;
        }
        public  void clearModuleCache(string moduleName)
        {
            if (moduleData.ContainsKey(moduleName))
            {
                moduleData.Remove(moduleName);
            }
        }
    }
}
