/*
 * Creates UI panels from prefabs under a persistent UIRoot and finds open ones by object name.
 * Path-based creation returns an existing child named after the path's last segment, or loads the
 * prefab through ResManager, instantiates it under UIRoot, points its canvas at UIRoot's camera
 * with a rising sorting order and notifies an optional create handler. After each creation the
 * static LuaBehaviour fields paramDict and _luaClsName are reset so one panel's values do not
 * reach the next.
 */
using UnityEngine;
using System;
using LuaInterface;
using LuaFramework;

namespace LuaFramework {
    public class PanelManager : Manager {
        public delegate void CreateHandler(string path, GameObject gmObj);

        /// <summary>
        /// NextSortNum pre-increments, so its first read is 1; canvas panels add 100 to the same
        /// counter.
        /// </summary>
        static int _sortNum = 0;
        public static int NextSortNum {
            get {
                _sortNum++;
                return _sortNum;
            }
        }

        CreateHandler _callbackHandler;
        Transform _parent;

        public Camera GetUICamera() {
            return this.Parent.GetComponent<Camera>();
        }

        /// <summary>
        /// Finds the root object UIRoot or creates it with an orthographic, depth-clearing camera
        /// that sees only the UI layer.
        /// </summary>
        Transform Parent {
            get {
                if (_parent == null) {
                    GameObject go = GameObject.Find("/UIRoot");
                    if (go == null) {
                        go = new GameObject("UIRoot");
                        Camera c = go.AddComponent<Camera>();
                        c.clearFlags = CameraClearFlags.Depth;
                        c.cullingMask = LayerMask.GetMask("UI");
                        c.orthographic = true;
                        c.depth = 1;
                    }
                    _parent = go.transform;
                }
                return _parent;
            }
        }

        void Awake() {
            // Keeps UIRoot and every panel under it alive across scene loads.
            DontDestroyOnLoad(Parent);
        }

        public GameObject CreatePanel(string assetPath, LuaTable paramDict)
        {
            GameObject result = this.IsOpenPanel(assetPath);
            if (result != null)
            {
                return result;
            }
            // The parameter table is set only for this creation; an already open panel is returned
            // without it being set.
            LuaBehaviour.paramDict = paramDict;
            result = this._CreatePanelByPath(assetPath);
            LuaBehaviour.paramDict = null;
            LuaBehaviour._luaClsName = string.Empty;
            return result;
        }

        public GameObject CreatePanel(string assetPath, bool force)
        {
            // With force true the open check is skipped, so a second copy with the same name can
            // be created.
            if (force) {
                GameObject result = this._CreatePanelByPath(assetPath);
                LuaBehaviour.paramDict = null;
                LuaBehaviour._luaClsName = string.Empty;
                return result;
            }
            else {
                return this.CreatePanel(assetPath);
            }
        }

        public GameObject CreatePanel(string assetPath) {
            GameObject result = this.IsOpenPanel(assetPath);
            if (result != null) {
                return result;
            }

            result = this._CreatePanelByPath(assetPath);
            LuaBehaviour.paramDict = null;
            LuaBehaviour._luaClsName = string.Empty;
            return result;
        }

        [NoToLuaAttribute]
        public GameObject CreatePanel(GameObject prefab)
        {
            GameObject result = this._CreatePanelByPrefab(prefab);
            LuaBehaviour.paramDict = null;
            LuaBehaviour._luaClsName = string.Empty;
            return result;
        }

        GameObject _CreatePanelByPath(string assetPath) {
            GameObject instObj = null;

            // instObj is read right after this call, so it relies on the callback having run; a
            // missing asset leaves it null, and the handler gets null.
            ResManager.LoadAssetSync(
                new string[] { assetPath },
                new Type[] { typeof(GameObject) },
                (UnityEngine.Object[] objs) => {
                    if (objs[0] == null) {
                        UnityEngine.Debug.LogFormat("*********文件 {0} 不存在", assetPath);
                        return;
                    }

                    var prefab = (GameObject)objs[0];
                    instObj = _CreatePanelByPrefab(prefab);
                }
            );

            if (_callbackHandler != null) {
                _callbackHandler.Invoke(assetPath, instObj);
            }

            return instObj;
        }

        GameObject _CreatePanelByPrefab(GameObject prefab) {
            string name = prefab.name;
            Debug.Log(prefab.name);
            GameObject go = GameObject.Instantiate(prefab);
            Debug.Log(go.name);
            // Instantiate adds "(Clone)"; restoring the prefab name lets IsOpenPanel and
            // ClosePanel find it by path.
            go.name = name;
            go.transform.SetParent(this.Parent);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;

            Canvas c = go.GetComponent<Canvas>();
            if (c) {
                c.renderMode = RenderMode.ScreenSpaceCamera;
                c.worldCamera = this.Parent.GetComponent<Camera>();

                // Each canvas panel sorts 100 above the previous one, so later panels draw on top:
                // from 0, the first gets 100, the second 200.
                _sortNum += 100;
                c.sortingOrder = _sortNum;
            }
            return go;
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        public void ClosePanel(string assetPath) {
            // With no '/' LastIndexOf gives -1, so the whole string is used; "ui/Bag" gives "Bag".
            // DestroyImmediate removes the panel at once, so a reopen in the same frame creates a
            // new one.
            string panelName = assetPath.Substring(assetPath.LastIndexOf("/") + 1);
            var tran = Parent.Find(panelName);
            if (tran == null) {
                return;
            }
            GameObject.DestroyImmediate(tran.gameObject);

        }

        /// <summary>
        /// 界面是否已打开
        /// </summary>
        public GameObject IsOpenPanel(string assetPath) {
            // Same name rule as ClosePanel; returns the matching direct child or null.
            string panelName = assetPath.Substring(assetPath.LastIndexOf("/") + 1);
            Transform tran = Parent.Find(panelName);
            if (tran != null) {
                return tran.gameObject;

            }
            return null;
        }

        //CreatePanel之前添加回调
        //作用：将自定义数据 传递给lua     
        public void SetCreateHandler() {
            // Clears the handler so later path-based creations notify nobody.
            _callbackHandler = null;
        }


        public void SetCreateHandler(CreateHandler handler) {
            _callbackHandler = handler;
        }

    }
}
