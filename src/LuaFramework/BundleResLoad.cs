/*
 * Loads assets from AssetBundles described by a JSON config, tracks how many users each loaded
 * bundle has, and unloads bundles that sit idle. InitBundle has to run first, because it fills the
 * bundle-name and file-path tables that every other method reads. A sync call loads a bundle's
 * whole dependency closure and raises each count. It then reads the assets, hands them to a C# or
 * Lua callback and lowers the counts again. Async calls queue requests per bundle name, and one
 * coroutine started on the ResourceManager serves that queue. A bundle whose count falls to zero
 * is unloaded only by a later collection pass at least 60 seconds on.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using LuaInterface;
using Object = UnityEngine.Object;

namespace LuaFramework {
    public class BundleResLoad {
        /// <summary>
        /// 负责管理一个AssetBundle文件对象的资源加载计数、卸载
        /// </summary>
        private class AssetBundleRefInfo
        {
            public AssetBundle assetBundle; // 资源对应的 AssetBundle 文件对象
            public AssetBundleConfig02 abCfg02; // 资源所在的 AssetBundle 对象对应的打包配置
            
            /// <summary>
            /// Loads and _AddRef calls add one to every bundle in a closure, so this counts users
            /// of the bundle both directly and as a dependency of other bundles.
            /// </summary>
            public int referencedCount;     // 资源计数
            /// <summary>
            /// Holds the Time.time at which the count last reached zero or less. It stays 0 while
            /// the bundle is in use, and _GarbageCollection measures idle time from it.
            /// </summary>
            public float unloadTime;        // 计数为0的时间

            public AssetBundleRefInfo(AssetBundle assetBundle, AssetBundleConfig02 abCfg02)
            {
                this.assetBundle = assetBundle;
                this.abCfg02 = abCfg02;
                this.referencedCount = 0;
                this.unloadTime = 0;
            }

            /// <summary>
            /// Any change clears the idle timestamp first, so a bundle taken back up before
            /// collection is no longer eligible. When the result is zero or less, the timer
            /// restarts at the current time. Example: count 1, then AddRef(-1) at Time.time 42
            /// gives count 0 and unloadTime 42.
            /// </summary>
            public int AddRef(int num)
            {
                referencedCount += num;
                unloadTime = 0;
                if (referencedCount <= 0)
                {
                    unloadTime = Time.time;
                }

                return referencedCount;
            }
        }

        /// <summary>
        /// Set whenever some count reaches zero or less; _GarbageCollection scans only while it is
        /// set and clears it before scanning.
        /// </summary>
        private bool _IsGC;
        private ResourceManager resMgr;
        /// <summary>
        /// Filled by InitBundle from the config; each value gives a bundle's direct dependencies,
        /// its files and its decryption key.
        /// </summary>
        private SortedDictionary<string, AssetBundleConfig02> ab2abCfg = new SortedDictionary<string, AssetBundleConfig02>();      // assetbundle 文件名字 -> abCfg对象
        /// <summary>
        /// Keys are asset paths with the extension cut off, and only files of bundles under the
        /// three prefixes InitBundle accepts are entered.
        /// </summary>
        private SortedDictionary<string, AssetBundleConfig02> file2abCfg = new SortedDictionary<string, AssetBundleConfig02>();    // 资源文件 -> abCfg对象

        /// <summary>
        /// Only bundles actually loaded appear here; an entry is added on a successful load and
        /// removed when the bundle is collected.
        /// </summary>
        private SortedDictionary<string, AssetBundleRefInfo> ab2abRef = new SortedDictionary<string, AssetBundleRefInfo>();          // assetbundle 文件名字 -> GC管理对象
        /// <summary>
        /// A key is present while that bundle's OnLoadAsset coroutine is running. That is how later
        /// requests join the running coroutine instead of starting a second one.
        /// </summary>
        private SortedDictionary<string, List<LoadAssetRequest>> loadRequests = new SortedDictionary<string, List<LoadAssetRequest>>();


        public BundleResLoad(ResourceManager resMgr)
        {
            this.resMgr = resMgr;
        }

        /// <summary>
        /// Adds num to every loaded bundle in the full dependency closure, where index 0 is the
        /// bundle itself. This matches the per-bundle increments LoadAssetBundle makes, so a +1
        /// here and a later -1 cancel out. Closure members missing from ab2abRef are skipped. If
        /// any member reaches zero or less, a collection pass is requested and run at once.
        /// </summary>
        private void _AddRef(AssetBundleRefInfo bundleRefInfo, int num)
		{
			List<string> depList = _GetAllDependence(bundleRefInfo.abCfg02.name);
			foreach(var depAbName in depList){
				AssetBundleRefInfo bundleRefInfo2 = null;
				this.ab2abRef.TryGetValue(depAbName, out bundleRefInfo2);

				if (bundleRefInfo2 != null && bundleRefInfo2.AddRef(num) <= 0)
				{
					this._IsGC = true;
				}
			}
			
			this._GarbageCollection();
		}

        private void AddRef02Impl(AssetBundleRefInfo bundleRefInfo, int num)
        {
            List<string> depList = _GetDependence(bundleRefInfo.abCfg02.name);

            for (int i = 0; i < depList.Count; i++)
            {
                string depAbName = depList[i];
                AssetBundleRefInfo bundleInfo = null;
                if (ab2abRef.TryGetValue(depAbName, out bundleInfo))
                {
                    this.AddRef02Impl(bundleInfo, num);
                }
            }

            if (bundleRefInfo.AddRef(num) <= 0)
            {
                this._IsGC = true;
            }
        }

        private void AddRef02(AssetBundleRefInfo bundleRefInfo, int num)
        {
            this.AddRef02Impl(bundleRefInfo, num);
            this._GarbageCollection();
        }

        /// <summary>
        /// Collects names first and unloads afterwards, because removing from ab2abRef while
        /// enumerating it would throw. A bundle whose count has just hit zero has unloadTime equal
        /// to now, so it is never freed in that same pass. Example: A is idle from t=100; a release
        /// at t=130 keeps it (30 s), and one at t=170 frees it (70 s).
        /// </summary>
        private void _GarbageCollection()
        {
            if (this._IsGC)
            {
                this._IsGC = false;
                List<string> freeAssetbundle = new List<string>();
                foreach (var kvp in this.ab2abRef)
                {
                    if (kvp.Value.referencedCount <= 0 && (Time.time - kvp.Value.unloadTime) > 60)
                    {
                        freeAssetbundle.Add(kvp.Key);
                    }
                }

                foreach (var ab in freeAssetbundle)
                {
                    AssetBundleRefInfo bundleInfo = null;
                    this.ab2abRef.TryGetValue(ab, out bundleInfo);
                    // Unload(false) drops the bundle itself but leaves assets already loaded from
                    // it alive.
                    bundleInfo.assetBundle.Unload(false);
                    this.ab2abRef.Remove(ab);
                }
            }

        }

        /// <summary>
        /// Walks bundleArr breadth-first while the list grows under the loop, and Contains stops
        /// repeats and cycles. Example: A depends on B and C, and B on C and D, which gives [A, B,
        /// C, D]. Every name reached is expected to have an entry in ab2abCfg.
        /// </summary>
        private List<string> _GetAllDependence(string abName)
        {
            List<string> depList = new List<string>();
			depList.Add(abName);
			for (int i = 0; i < depList.Count; i++) {
				AssetBundleConfig02 abCfgInfo = null;
				this.ab2abCfg.TryGetValue(depList[i], out abCfgInfo);
				foreach (var depName in abCfgInfo.bundleArr) {
					if (!depList.Contains (depName)) {
						depList.Add (depName);
					}
				}
			}

			return depList;
        }

        /// <summary>
        /// Returns direct dependencies only, without the bundle itself, and an empty list when the
        /// name has no config.
        /// </summary>
        private List<string> _GetDependence(string abName)
        {
            List<string> depList = new List<string>();

            AssetBundleConfig02 abCfgInfo = null;
            if (this.ab2abCfg.TryGetValue(abName, out abCfgInfo))
            {
                depList.AddRange(abCfgInfo.bundleArr);
            }

            return depList;
        }

        /// <summary>
        /// 检测资源路径是否是 AssetBundle 的真实资源路径
        /// </summary>
        public bool IsRealFilePath(string filePath)
        {
            bool ret = false;
            // Keys were stored without extensions, so a path that still carries its extension
            // gives false here.
            if(this.file2abCfg.ContainsKey(filePath))
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Takes a path in the extension-free form used by file2abCfg and returns the TextAsset
        /// bytes, or null when no known bundle holds that path. The bundle is held only for the
        /// read and released right after it. It then stays cached until a collection pass at least
        /// 60 seconds later.
        /// </summary>
        public byte[] GetLuaCodeByFilePath(string filePath)
        {
            byte[] ret = null;

            AssetBundleConfig02 abCfgInfo = null;
            if(file2abCfg.TryGetValue(filePath, out abCfgInfo))
            {
                // 1.加载资源
                AssetBundleRefInfo bundleRefInfo = null;
                this.ab2abRef.TryGetValue(abCfgInfo.name, out bundleRefInfo);
                if (bundleRefInfo != null)
                {
                    // An already loaded bundle has its whole closure raised. Otherwise
                    // LoadAssetBundle loads and counts it, and a failed load leaves no entry, so
                    // the lookup after it gives null.
                    this._AddRef(bundleRefInfo, 1);
                }
                else
                {
                    LoadAssetBundle(abCfgInfo.name);
                    this.ab2abRef.TryGetValue(abCfgInfo.name, out bundleRefInfo);
                }

                if (bundleRefInfo != null)
                {
                    // Assets are found inside the bundle by file name alone; for example,
                    // Assets/Lua/net/client is looked up as client.
                    string filename = System.IO.Path.GetFileName(filePath);
                    TextAsset lua = bundleRefInfo.assetBundle.LoadAsset<TextAsset>(filename);
                    ret = lua.bytes;

                    // 2.卸载资源
                    this._AddRef(bundleRefInfo, -1);
                }
            }

            return ret;
        }

        /// <summary>
        /// Only the first path decides the bundle, looked up as Assets/Resources/ plus the path, so
        /// every asset in the call is read from that bundle. Returns empty when the first path is
        /// in no bundle. fileNameArr always holds the bare file names in the same order. Example:
        /// [ui/panel, ui/icon] gives the bundle of Assets/Resources/ui/panel and [panel, icon].
        /// </summary>
        public string CheckAssetBundle(string[] filePathArr, out string[] fileNameArr)
        {
            string assetbundleName = string.Empty;
            for(int i = 0; i < filePathArr.Length; ++i)
            {
                string tmpIsAbName = string.Empty;

                AssetBundleConfig02 abCfgInfo = null;
                if (this.file2abCfg.TryGetValue("Assets/Resources/" + filePathArr[i], out abCfgInfo))
                {
                    if (assetbundleName == string.Empty && i == 0)
                    {
                        assetbundleName = abCfgInfo.name;
                    }

                    tmpIsAbName = abCfgInfo.name;
                }
            }

            fileNameArr = new string[filePathArr.Length];
            for (int i = 0; i < filePathArr.Length; ++i)
            {
                fileNameArr[i] = System.IO.Path.GetFileName(filePathArr[i]);
            }

            return assetbundleName; 
        }

        // 加载 assetbundle 依赖信息
        [NoToLua]
        public void InitBundle(Action initOK) {
            // DevelopMode skips reading the config and leaves both tables untouched, but initOK is
            // still called.
            if (!AppConst.DevelopMode) {
                this.ab2abCfg.Clear();
                this.file2abCfg.Clear();

                string file = AppConst.PersistentDataPath + "/AssetBundle/abres.bytes";

                // A missing config file makes File.ReadAllText throw, and then initOK is never
                // called.
                string jsonString = File.ReadAllText(file);
                jsonString = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(jsonString));
                AssetBundleConfigFile abConfigFile = JsonMapper.ToObject<AssetBundleConfigFile>(jsonString);
                List<AssetBundleConfig02> abCfgInfoArr = abConfigFile.abCfgArr;
                foreach (AssetBundleConfig02 abCfgInfo in abCfgInfoArr)
                {
                    // Add throws on a repeated bundle name; the file loop below does the same for
                    // two paths that match once their extensions are cut.
                    this.ab2abCfg.Add(abCfgInfo.name, abCfgInfo);

                    // Only the files of these bundles can later be looked up by path.
                    if (abCfgInfo.name.StartsWith("resources/") ||
                        abCfgInfo.name.StartsWith("lua") ||
                        abCfgInfo.name.StartsWith("_resources/scenes/"))
                    {
                        foreach (string filePath in abCfgInfo.fileArr)
                        {
                            string key = filePath;

                            // Cuts from the last dot, so Assets/Resources/ui/panel.prefab becomes
                            // Assets/Resources/ui/panel, the same form that RemoveExtension in
                            // ResourceManager produces.
                            int index = filePath.LastIndexOf('.');
                            if (index > -1)
                            {
                                //去掉扩展名
                                key = filePath.Substring(0, index);
                            }

                            this.file2abCfg.Add(key, abCfgInfo);                               
                        }
                    }
                }
            }
            if (initOK != null) initOK();
        }

        /// <summary>
        /// Loads the scene's bundle with its dependencies, then releases the count at once. The
        /// bundle stays in memory, since unloading waits for a collection pass at least 60 seconds
        /// later. cbFun runs only when the path is in file2abCfg, with true if the bundle loaded.
        /// </summary>
        public void LoadSceneBundleSync(string filePath, Action<bool> cbFun)
        {
            AssetBundleConfig02 abCfgInfo = null;
            if (this.file2abCfg.TryGetValue(filePath, out abCfgInfo))
            {
                AssetBundleRefInfo bundleRefInfo = null;
                this.ab2abRef.TryGetValue(abCfgInfo.name, out bundleRefInfo);
                if (bundleRefInfo != null)
                {
                    this._AddRef(bundleRefInfo, 1);
                }
                else
                {
                    LoadAssetBundle(abCfgInfo.name);
                    this.ab2abRef.TryGetValue(abCfgInfo.name, out bundleRefInfo);
                }

                bool bundle = false;
                if (bundleRefInfo != null)
                {
                    bundle = true;
                    // 卸载
                    this._AddRef(bundleRefInfo, -1);
                }

                if (cbFun != null) cbFun(bundle);
            }
        }

        public void LoadAssetSync(string abName, string[] assetNames, Type[] assetTypes, Action<Object[]> sharpFun)
        {
            this._LoadAssetSync(abName, assetNames, assetTypes, sharpFun, null);
        }

        public void LoadAssetSync(string abName, string[] assetNames, Type[] assetTypes, LuaFunction luaFun)
        {
            this._LoadAssetSync(abName, assetNames, assetTypes, null, luaFun);
        }

        /// <summary>
        /// Each result slot matches assetNames by index and stays null when an asset is not found.
        /// assetTypes must be at least as long as assetNames, and a null type loads the asset
        /// without a type filter.
        /// </summary>
        private void _LoadAssetSync(string abName, string[] assetNames, Type[] assetTypes, Action<Object[]> sharpFun, LuaFunction luaFun)
        {
            // 1.加载资源
            AssetBundleRefInfo bundleRefInfo = null;
            this.ab2abRef.TryGetValue(abName, out bundleRefInfo);
            if (bundleRefInfo != null)
            {
                this._AddRef(bundleRefInfo, 1);
            }
            else
            {
                LoadAssetBundle(abName);
                this.ab2abRef.TryGetValue(abName, out bundleRefInfo);
            }

            // 加载共享资源
            if (bundleRefInfo != null)
            {
                List<Object> assetdatas = new List<Object>(new Object[assetNames.Length]);
                AssetBundle assetbundle = bundleRefInfo.assetBundle;
                for (int i = 0; i < assetNames.Length; ++i)
                {
                    string assetPath = assetNames[i];
                    Type assetType = assetTypes[i];

                    Object assetObj = null;
                    if (assetType != null) {
                        assetObj = assetbundle.LoadAsset(assetPath, assetType);
                    } else {
                        assetObj = assetbundle.LoadAsset(assetPath);
                    }
                    assetdatas[i] = assetObj;
                }

                if (sharpFun != null)
                {
                    sharpFun(assetdatas.ToArray());
                    sharpFun = null;
                }

                // The Lua function is disposed after its single call, so the caller cannot call it
                // again.
                if (luaFun != null)
                {
                    luaFun.Call<object>(assetdatas.ToArray());
                    luaFun.Dispose();
                    luaFun = null;
                }

                // 卸载资源包
                this._AddRef(bundleRefInfo, -1);
            }
            else
            {
                // The bundle failed to load, but callbacks still run, with an array of nulls of
                // the requested length.
                List<Object> assetdatas = new List<Object>(new Object[assetNames.Length]);

                if (sharpFun != null)
                {
                    sharpFun(assetdatas.ToArray());
                    sharpFun = null;
                }

                if (luaFun != null)
                {
                    luaFun.Call<object>(assetdatas.ToArray());
                    luaFun.Dispose();
                    luaFun = null;
                }
            }
        }

        /// <summary>
        /// 从AssetBundle加载资源，有AES Key时先读取并解密
        /// </summary>
        private AssetBundle _LoadAssetBundle(string bundlePath,string aesKey)
        {
            AssetBundle assetObj = null;
            
            // With a non-empty key, the whole file is read into memory and decrypted before
            // LoadFromMemory; otherwise Unity reads the file from disk. A null return means Unity
            // could not load the data.
            if (aesKey.Length > 0)
            {
                FileStream stream = new FileStream(bundlePath, FileMode.Open);
                byte[] aesBuff = new byte[stream.Length];
                stream.Read(aesBuff, 0, aesBuff.Length);
                stream.Close();

                MyAesEncryptor encryptor = new MyAesEncryptor(aesKey);
                byte[] buff = encryptor.Decrypt(aesBuff);
                assetObj = AssetBundle.LoadFromMemory(buff);
            }
            else
            {
                assetObj = AssetBundle.LoadFromFile(bundlePath);
            }

            return assetObj;
        }

        /// <summary>
        /// Synchronously loads each bundle in the closure that is not loaded yet, and adds one to
        /// every member, whether old or new. A file that fails to load is logged and left out of
        /// ab2abRef, which is how callers detect the failure.
        /// </summary>
        private void LoadAssetBundle(string abName)
        {
            List<string> abNameList= this._GetAllDependence(abName);
            foreach(var item in abNameList)
            {
                AssetBundleRefInfo bundleRefInfo = null;
                if(this.ab2abRef.TryGetValue(item, out bundleRefInfo))
                {
                    bundleRefInfo.AddRef(1);
                }
                else
                {
                    AssetBundleConfig02 abCfgInfo = null;
                    ab2abCfg.TryGetValue(item, out abCfgInfo);
                    // Bundle files live under PersistentDataPath/AssetBundle, using the bundle
                    // name as the relative path.
                    string bundlePath = AppConst.PersistentDataPath + "/AssetBundle/" + item;
                    AssetBundle assetObj = this._LoadAssetBundle(bundlePath, abCfgInfo.aesKey);

                    if (assetObj != null)
					{
                        bundleRefInfo = new AssetBundleRefInfo(assetObj, abCfgInfo);
                        ab2abRef.Add(item, bundleRefInfo);
                        bundleRefInfo.AddRef(1);
					}else{
                        Debug.LogError("****** bundle 文件不存在! " + item);
                    }
                }
            }
        }

        private void LoadAssetBundle02(string abName)
        {
            Debug.LogError(abName);

            // 1. 加载自己的依赖包
            List<string> depList = this._GetDependence(abName);
            foreach(var dep in depList)
            {
                AssetBundleRefInfo assetInfo = null;
                this.ab2abRef.TryGetValue(dep, out assetInfo);
                if (assetInfo != null)
                {
                    assetInfo.AddRef(1);
                }
                else
                {
                    LoadAssetBundle(dep);
                }
            }

            // 2. 加载自己
            AssetBundleConfig02 abCfgInfo = null;
            this.ab2abCfg.TryGetValue(abName, out abCfgInfo);
            string bundlePath = AppConst.PersistentDataPath + "/AssetBundle/" + abName;
            AssetBundle assetObj = this._LoadAssetBundle(bundlePath, abCfgInfo.aesKey);
            if (assetObj != null)
            {
                AssetBundleRefInfo assetInfo = new AssetBundleRefInfo(assetObj, abCfgInfo);
                this.ab2abRef.Add(abName, assetInfo);

                assetInfo.AddRef(1);
            }
            else
            {
                Debug.LogError("****** bundle 文件不存在! " + abName);
            }
        }

        public void UnloadAssetBundle(string abName, bool isThorough = false)
        {
            Debug.Log(this.ab2abRef.Count + " assetbundle(s) in memory before unloading " + abName);
            Debug.Log(this.ab2abRef.Count + " assetbundle(s) in memory after unloading " + abName);
        }

        /// <summary>
        /// 把Lua和C#两种异步加载资源，都调用 StartCoroutine()统一成这里。
        /// </summary>
        public void LoadAssetAsync(string abName, string[] assetNames, Type[] assetTypes, Action<Object[]> sharpFun)
        {
            this._LoadAssetAsync(abName, assetNames, assetTypes, sharpFun, null);
        }

        public void LoadAssetAsync(string abName, string[] assetNames, Type[] assetTypes, LuaFunction luaFun)
        {
            this._LoadAssetAsync(abName, assetNames, assetTypes, null, luaFun);
        }

        /// <summary>
        /// 每一个ab包对应一个协同
        /// </summary>
        private void _LoadAssetAsync(string abName, string[] assetNames, Type[] assetTypes, Action<Object[]> sharpFun, LuaFunction luaFun)
        {
            // Only the first request for a bundle starts OnLoadAsset; later ones are appended to
            // its list and picked up by the coroutine already running.
            LoadAssetRequest request = new LoadAssetRequest();

            request.assetNames = assetNames;
            request.assetTypes = assetTypes;
            request.luaFunc = luaFun;
            request.sharpFunc = sharpFun;

            List<LoadAssetRequest> requestList = null;
            if (!this.loadRequests.TryGetValue(abName, out requestList))
            {
                requestList = new List<LoadAssetRequest>();
                requestList.Add(request);
                loadRequests.Add(abName, requestList);
                this.resMgr.StartCoroutine(OnLoadAsset(abName));//为每一个AB包打开一个协同
            }
            else
            {
                requestList.Add(request);
            }  
        }

        /// <summary>
        /// Runs once per queued bundle name. It holds the closure, serves every request in arrival
        /// order, releases the closure, and removes the queue so that the next request starts a new
        /// coroutine.
        /// </summary>
        IEnumerator OnLoadAsset(string abName)
        {
            AssetBundleRefInfo bundleRefInfo = null;
            this.ab2abRef.TryGetValue(abName, out bundleRefInfo);
            if (bundleRefInfo != null) {
                this._AddRef(bundleRefInfo, 1);
            } else {
                // OnLoadAssetBundle adds the counts itself, so no _AddRef is needed on this path.
                yield return this.resMgr.StartCoroutine(OnLoadAssetBundle(abName));
                this.ab2abRef.TryGetValue(abName, out bundleRefInfo);
            }

            if (bundleRefInfo != null)
            {
                List<LoadAssetRequest> requestList = null;
                if (this.loadRequests.TryGetValue(abName, out requestList))
                {
                    // Count is read on every pass, so requests appended while this coroutine waits
                    // on asset loads are served in the same run.
                    for (int i = 0; i < requestList.Count; ++i)
                    {
                        string[] assetNames = requestList[i].assetNames;
                        Type[] assetTypes = requestList[i].assetTypes;

                        List<Object> result = new List<Object>(new Object[assetNames.Length]);
                        AssetBundle ab = bundleRefInfo.assetBundle;

                        for (int j = 0; j < assetNames.Length; ++j)
                        {
                            string assetPath = assetNames[j];
                            Type assetType = assetTypes[j];

                            AssetBundleRequest request = null;
                            if (assetType != null) {
                                request = ab.LoadAssetAsync(assetPath, assetType);
                            } else {
                                request = ab.LoadAssetAsync(assetPath);
                            }

                            // Loads one asset at a time; each waits for its AssetBundleRequest
                            // before the next one starts.
                            yield return request;

                            result[j] = request.asset;
                        }

                        if (requestList[i].sharpFunc != null)
                        {
                            // Callbacks are wrapped so that an exception in one is logged and the
                            // remaining requests are still served.
                            try { requestList[i].sharpFunc(result.ToArray()); } catch (Exception e) { Debug.LogException(e); }
                            requestList[i].sharpFunc = null;
                        }

                        if (requestList[i].luaFunc != null)
                        {
                            try { requestList[i].luaFunc.Call<object>(result.ToArray()); } catch (Exception e) { Debug.LogException(e); }
                            requestList[i].luaFunc.Dispose();
                            requestList[i].luaFunc = null;
                        }
                    }
                }

                // Releases the hold taken above once for the whole queue, not once per request.
                this._AddRef(bundleRefInfo, -1);
            }
            else
            {
                // The bundle failed to load, so each request gets an array of nulls sized to its
                // asset names.
                List<LoadAssetRequest> requestList = null;
                if (this.loadRequests.TryGetValue(abName, out requestList))
                {
                    for (int i = 0; i < requestList.Count; ++i)
                    {
                        string[] assetNames = requestList[i].assetNames;
                        Type[] assetTypes = requestList[i].assetTypes;

                        List<Object> result = new List<Object>(new Object[assetNames.Length]);

                        if (requestList[i].sharpFunc != null)
                        {
                            try { requestList[i].sharpFunc(result.ToArray()); } catch (Exception e) { Debug.LogException(e); }
                            requestList[i].sharpFunc = null;
                        }

                        if (requestList[i].luaFunc != null)
                        {
                            try { requestList[i].luaFunc.Call<object>(result.ToArray()); } catch (Exception e) { Debug.LogException(e); }
                            requestList[i].luaFunc.Dispose();
                            requestList[i].luaFunc = null;
                        }
                    }
                }
            }

            // 3.移除加载资源请求
            loadRequests.Remove(abName);
        }

        /// <summary>
        /// 加载Bundle包及其依赖
        /// </summary>
        /// <param name="abName"></param>
        /// <returns></returns>
        IEnumerator OnLoadAssetBundle(string abName)
        {
            // A dependency that has its own pending request is skipped, with no count added and no
            // load. The loading list is the one from that separate request. The bundle itself (index
            // 0) always has its pending request, the one that started this load, so it is loaded.
            List<string> depList = this._GetAllDependence(abName);
            // Bundle loads themselves are synchronous; the yield after each new one spreads them
            // over frames. Example: for closure [A, B, C] with B already loaded, B gains one
            // count, then A and C are loaded with a frame between them.
            foreach (var depName in depList) {

                AssetBundleRefInfo bundleInfo = null;
                if (this.ab2abRef.TryGetValue(depName, out bundleInfo))
                {
                    // 已经加载过了，仅仅引用+1
                    bundleInfo.AddRef(1);
                }
                else if (depName == abName || !this.loadRequests.ContainsKey(depName))
                {
                    AssetBundleConfig02 abCfgInfo = null;
                    this.ab2abCfg.TryGetValue(depName, out abCfgInfo);

                    // 加载AssetBundle
                    string bundlePath = AppConst.PersistentDataPath + "/AssetBundle/" + depName;
                    AssetBundle assetObj = this._LoadAssetBundle(bundlePath, abCfgInfo.aesKey);

                    if (assetObj != null) {
                        bundleInfo = new AssetBundleRefInfo(assetObj, abCfgInfo);
                        ab2abRef.Add(depName, bundleInfo);
                        bundleInfo.AddRef(1);
                    }else{
                        Debug.LogError("****** bundle 文件不存在! " + depName);
                    }

                    yield return true;
                }
            }
        }

        /// <summary>
        /// 加载Bundle包及其依赖
        /// </summary>
        /// <param name="abName"></param>
        /// <returns></returns>
        IEnumerator OnLoadAssetBundle02(string abName)
        {
            // 加载自己的AB依赖包
            List<string> depList = this._GetDependence(abName);
            foreach (var depName in depList) {
                AssetBundleRefInfo bundleRefInfo = null;
                if (this.ab2abRef.TryGetValue(depName, out bundleRefInfo))
                {
                    // 已经加载过了，仅仅引用+1
                    bundleRefInfo.AddRef(1);
                }
                else if (!this.loadRequests.ContainsKey(depName))
                {
                    yield return resMgr.StartCoroutine(OnLoadAssetBundle(depName));
                }

            }

            AssetBundleConfig02 abCfgInfo = null;
            this.ab2abCfg.TryGetValue(abName, out abCfgInfo);

            // 加载AssetBundle
            string bundlePath = AppConst.PersistentDataPath + "/AssetBundle/" + abName;
            AssetBundle assetObj = this._LoadAssetBundle(bundlePath, abCfgInfo.aesKey);
            if (assetObj != null)
            {
                AssetBundleRefInfo bundleRefInfo = new AssetBundleRefInfo(assetObj, abCfgInfo);
                ab2abRef.Add(abName, bundleRefInfo);
                bundleRefInfo.AddRef(1);
            }
            else
            {
                Debug.LogError("****** bundle 文件不存在! " + abName);
            }
        }

    }
}
