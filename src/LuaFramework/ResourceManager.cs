/*
 * Front end for asset and scene loading that picks a source for each call. In DevelopMode
 * everything goes through Unity's Resources API or plain scene names. Otherwise paths are first
 * matched to a bundle, with Resources as the fallback when no bundle holds them. Awake creates
 * both loaders, and InitBundle has to finish before bundle lookups can succeed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;
using LuaInterface;

namespace LuaFramework {
    public class ResourceManager : Manager {
        [NoToLua]
        public BundleResLoad bundleResLoad;
        private NoBundleResLoad nobundleResLoad;
        public ResourceManager()
        {
            
        }

        /// <summary>
        /// Both loaders exist only after Awake; calls made before it find them null.
        /// </summary>
        void Awake() {
            bundleResLoad = new BundleResLoad(this);
            nobundleResLoad = new NoBundleResLoad(this);
        }

        /// <summary>
        /// 获取下载数据的WWW相对路径
        /// </summary>
        public static string GetRelativePath() {
            // Prefixes the persistent data path with a file URL scheme: three slashes on mobile
            // platforms and two elsewhere.
            if (Application.isMobilePlatform) {
                return "file:///" + AppConst.PersistentDataPath;
            } else {
                return "file://" + AppConst.PersistentDataPath;
            }
        }

        //--------------Bundle----------------------------
        [NoToLua]
        public void InitBundle(Action initOK)
        {
            bundleResLoad.InitBundle(initOK);
        }

        /// <summary>
        /// Changes the caller's array elements in place, cutting from the last dot when a path has
        /// an extension. For example, ui/panel.prefab becomes ui/panel, the key form both loaders
        /// use.
        /// </summary>
        private void RemoveExtension(ref string[] assetPaths)
        {
            for (int i = 0; i < assetPaths.Length; ++i)
            {
                if (Path.HasExtension(assetPaths[i]))
                {
                    assetPaths[i] = assetPaths[i].Remove(assetPaths[i].LastIndexOf("."));
                }
            }
        }

        public void UnloadAssetBundle(string abName, bool isThorough = false)
        {
            bundleResLoad.UnloadAssetBundle(abName, isThorough);
        }

        //--------------------加载Assets－－异步--------------------
        #region '//加载Assets－－异步'

        [NoToLua]
        public void LoadAssetAsync(string[] assetPaths, Type[] assetTypes, Action<Object[]> func)
        {
            this.RemoveExtension(ref assetPaths);

            // DevelopMode sends the stripped paths to Resources. Otherwise CheckAssetBundle picks
            // the bundle of the first path; bundle loads then use bare file names, while the
            // Resources fallback keeps the full relative paths.
            if (AppConst.DevelopMode)
            {
                this.nobundleResLoad.LoadAssetAsync(assetPaths, assetTypes, func);
            }
            else
            {
                string[] fileNameArr = null;
                var abName = this.bundleResLoad.CheckAssetBundle(assetPaths, out fileNameArr);
                if (abName.Length > 0)
                {
                    this.bundleResLoad.LoadAssetAsync(abName, fileNameArr, assetTypes, func);
                }
                else 
                {
                    this.nobundleResLoad.LoadAssetAsync(assetPaths, assetTypes, func);
                }
            }
        }

        public void LoadAssetAsync(string[] assetPaths, LuaFunction func)
        {
            // Null types mean each asset loads without a type filter.
            Type[] assetTypes = new Type[assetPaths.Length];
            for(int i = 0; i < assetTypes.Length; ++i)
            {
                assetTypes[i] = null;
            }
            LoadAssetAsync(assetPaths, assetTypes, func);
        }

        public void LoadAssetAsync(string[] assetPaths, Type[] assetTypes, LuaFunction func)
        {
            this.RemoveExtension(ref assetPaths);

            if (AppConst.DevelopMode)
            {
                this.nobundleResLoad.LoadAssetAsync(assetPaths, assetTypes, func);
            }
            else
            {
                string[] fileNameArr = null;
                var abName = this.bundleResLoad.CheckAssetBundle(assetPaths, out fileNameArr);
                if (abName.Length > 0)
                {
                    this.bundleResLoad.LoadAssetAsync(abName, fileNameArr, assetTypes, func);
                }
                else
                {
                    this.nobundleResLoad.LoadAssetAsync(assetPaths, assetTypes, func);
                }
            }
        }

        #endregion


        //--------------------加载Assets－－同步------------------------
        #region '//加载Assets－－同步'
        [NoToLua]
        public void LoadAssetSync(string[] assetPaths, Type[] assetTypes, Action<Object[]> sharpFun)
        {
            this.RemoveExtension(ref assetPaths);

            if (AppConst.DevelopMode)
            {
                this.nobundleResLoad.LoadAssetSync(assetPaths, assetTypes, sharpFun);
            }
            else
            {
                string[] fileNameArr = null;
                var abName = this.bundleResLoad.CheckAssetBundle(assetPaths, out fileNameArr);
                if (abName.Length > 0)
                {
                    this.bundleResLoad.LoadAssetSync(abName, fileNameArr, assetTypes, sharpFun);
                }
                else
                {
                    this.nobundleResLoad.LoadAssetSync(assetPaths, assetTypes, sharpFun);
                }
            }
        }

        /// <summary>
        /// Returns the array captured by the callback. This works because both sync loaders call
        /// the callback before returning, so retArr is already set when it is read.
        /// </summary>
        public Object[] LoadAssetSync(string[] assetPaths)
        {
            Object[] retArr = null;
            Type[] assetTypes = new Type[assetPaths.Length];
            for (int i = 0; i < assetTypes.Length; ++i)
            {
                assetTypes[i] = null;
            }
            Action<Object[]> tmpFun = delegate (Object[] uobjArr)
            {
                retArr = uobjArr;
            };
            LoadAssetSync(assetPaths, assetTypes, tmpFun);
            return retArr;
        }

        public Object[] LoadAssetSync(string[] assetPaths, Type[] assetTypes)
        {
            this.RemoveExtension(ref assetPaths);

            Object[] retArr = null;
            Action<Object[]> tmpFun = delegate (Object[] uobjArr)
            {
                retArr = uobjArr;
            };
            LoadAssetSync(assetPaths, assetTypes, tmpFun);
            return retArr;
        }

        #endregion

        //--------------------加载Scenes------------------------

        public AsyncOperation LoadSceneAsync(string sceneName)
        {
            return this.LoadSceneAsync(sceneName, LoadSceneMode.Single);
        }

        public AsyncOperation LoadSceneAsync(string scenePath, LoadSceneMode mode)
        {
            // Scenes are loaded by file name without extension, so scenes/town.unity loads the
            // scene named town.
            string sceneName = Path.GetFileNameWithoutExtension(scenePath);
            if (AppConst.DevelopMode)
            {
                return SceneManager.LoadSceneAsync(sceneName, mode);
            }
            else
            {
                AsyncOperation ret = null;
                // The bundle lookup uses Assets/ plus the given path, which has to equal a config
                // path with its extension cut off.
                string scenePath02 = "Assets/" + scenePath; 
                this.bundleResLoad.LoadSceneBundleSync(scenePath02, delegate (bool bundle)
                {
                    ret = SceneManager.LoadSceneAsync(sceneName, mode);
                });

                // Null means LoadSceneBundleSync skipped the callback because the path is in no
                // bundle, so the scene is loaded by name without a bundle.
                if(ret == null)
                {
                    ret = SceneManager.LoadSceneAsync(sceneName, mode);
                }

                return ret;
            }
        }

        public void LoadSceneSync(string scenePath, LoadSceneMode mode)
        {
            string sceneName = Path.GetFileNameWithoutExtension(scenePath);
            if (AppConst.DevelopMode)
            {
                SceneManager.LoadScene(sceneName, mode);
            }
            else
            {
                // Tracks whether LoadSceneBundleSync ran the callback, which happens only for
                // paths found in file2abCfg. If it did not, the scene is loaded directly below, so
                // the scene load still happens.
                bool loaded = false;
                string scenePath02 = "Assets/" + scenePath;
                this.bundleResLoad.LoadSceneBundleSync(scenePath02, delegate (bool bundle)
                {
                    SceneManager.LoadScene(sceneName, mode);
                    loaded = true;
                });

                if (!loaded)
                {
                    SceneManager.LoadScene(sceneName, mode);
                }
            }
        }

    }
}
