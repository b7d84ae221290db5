/*
 * Loads assets through Unity's Resources API instead of bundles, used for DevelopMode and for
 * paths that no bundle holds. Sync calls load each path in turn and pass the array to a C# or Lua
 * callback before returning. Async calls all share one queue key, so every request joins a single
 * coroutine started on the ResourceManager. That coroutine serves requests in arrival order until
 * the queue is empty.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using Object = UnityEngine.Object;

namespace LuaFramework {
    class NoBundleResLoad {

        /// <summary>
        /// m_LoadRequests：管理[所有加载资源请求]列表，
        /// "A请求正在加载X"意味着“请求加载X的B”在列表中等待该请求结束，而非开辟一个新的协同。
        /// </summary>

        private ResourceManager m_ResMgr;
        /// <summary>
        /// Holds at most the one fixed NoBundleMode key used by the async path; when that key is
        /// present, a coroutine is already draining its list.
        /// </summary>
        private Dictionary<string, List<LoadAssetRequest>> m_LoadRequests = new Dictionary<string, List<LoadAssetRequest>>();


        public NoBundleResLoad(ResourceManager mgr)
        {
            m_ResMgr = mgr;
        }

        public void LoadAssetSync(string[] assetPaths, Type[] assetTypes, Action<Object[]> sharpFun)
        {
            _LoadAssetSync(assetPaths, assetTypes, sharpFun, null);
        }

        public void LoadAssetSync(string[] assetPaths, Type[] assetTypes, LuaFunction func)
        {
            this._LoadAssetSync(assetPaths, assetTypes, null, func);
        }

        /// <summary>
        /// Paths are relative to a Resources folder and given without extension, as Resources.Load
        /// expects. A missing asset leaves a null in its slot, and assetTypes must be at least as
        /// long as assetPaths.
        /// </summary>
        private void _LoadAssetSync(string[] assetPaths, Type[] assetTypes, Action<Object[]> sharpFun, LuaFunction luaFunc)
        {
            List<Object> assetdatas = new List<Object>(new Object[assetPaths.Length]); ;
            for (int i = 0; i < assetPaths.Length; ++i)
            {
                string assetPath = assetPaths[i];
                Type assetType = assetTypes[i];

                Object dataTmp = null;
                if (assetType != null) {
                    dataTmp = Resources.Load(assetPath, assetType); //注意，Resouces.Load(需要完整包名路径)
                } else {
                    dataTmp = Resources.Load(assetPath);
                }

                assetdatas[i] = dataTmp;
            }

            if (sharpFun != null)
            {
                sharpFun(assetdatas.ToArray());
                sharpFun = null;
            }

            if (luaFunc != null)
            {
                luaFunc.Call<object>(assetdatas.ToArray());
                // The Lua function is disposed after its single call.
                luaFunc.Dispose();
                luaFunc = null;
            }
        }

        /// <summary>
        /// NoBundle模式的异步接口
        /// </summary>
        public void LoadAssetAsync(string[] assetPaths, Type[] assetTypes, Action<Object[]> action)
        {
            this.LoadAssetAsync(assetPaths, assetTypes, action, null);
        }

        public void LoadAssetAsync(string[] assetPaths, Type[] assetTypes, LuaFunction func)
        {
            this.LoadAssetAsync(assetPaths, assetTypes, null, func);
        }

        private void LoadAssetAsync(string[] assetPaths, Type[] assetTypes, Action<Object[]> action, LuaFunction func)
        {
            // Every request shares this key, so loads from different callers queue behind each
            // other instead of running side by side.
            string abName = "NoBundleMode";
            LoadAssetRequest request = new LoadAssetRequest();

            request.assetNames = assetPaths;
            request.assetTypes = assetTypes;
            request.luaFunc = func;
            request.sharpFunc = action;

            List<LoadAssetRequest> requestList = null;
            if (!this.m_LoadRequests.TryGetValue(abName, out requestList))
            {
                requestList = new List<LoadAssetRequest>();
                requestList.Add(request);
                m_LoadRequests.Add(abName, requestList);
                m_ResMgr.StartCoroutine(OnLoadAsset(abName));
            }
            else
            {
                requestList.Add(request);
            }
        }
        
        /// <summary>
        /// NoBundle模式的协同化处理过程
        /// </summary>
        IEnumerator OnLoadAsset(string abName)
        {
            List<LoadAssetRequest> requestList = null;
            if (!m_LoadRequests.TryGetValue(abName, out requestList))
            {
                m_LoadRequests.Remove(abName);
                yield break;
            }

            // Count is re-read on every pass, so requests added during the yields below are served
            // by this same coroutine.
            for (int i = 0; i < requestList.Count; ++i)
            {
                string[] assetNames = requestList[i].assetNames;
                Type[] assetTypes = requestList[i].assetTypes;

                List<Object> result = new List<Object>(new Object[assetNames.Length]);

                for (int j = 0; j < assetNames.Length; ++j)
                {
                    string assetPath = assetNames[j];
                    Type assetType = assetTypes[j];

                    ResourceRequest request = null;
                    if (assetType != null) {
                        request = Resources.LoadAsync(assetPath, assetType);
                    } else {
                        request = Resources.LoadAsync(assetPath);
                    }

                    // Assets load one after another, and each request's callback fires only once
                    // all of its assets are done.
                    yield return request;

                    result[j] = request.asset;
                }

                if (requestList[i].sharpFunc != null) {
                    // A failing callback is logged and does not stop the remaining requests.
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

            // Requests added by callbacks are already in the list when Count is last checked,
            // because nothing yields between that check and this line.
            m_LoadRequests.Remove(abName);
        }
    }
}
