using System;
using UnityEngine;
using LuaInterface;

namespace LuaFramework {
    /// <summary>
    /// A component driven by an instance of a Lua class: the class is named by _AddLuaComponent, or
    /// for a panel by its object's name; its New(gameObject, paramDict) makes the instance, whose
    /// Awake, Start and OnDestroy follow the component's.
    /// </summary>
    public class LuaBehaviour : View {
        public static LuaTable paramDict = null;
        public static string _luaClsName = string.Empty;
        static LuaTable _luaClsTable = null;

        protected LuaTable _luaClsInst = null;

        public static LuaTable _AddLuaComponent(GameObject gmObj, Type type, string luaClsName, LuaTable paramTb) {
            _luaClsName = luaClsName;
            return _AddLuaComponent(gmObj, type, paramTb);
        }

        public static LuaTable _AddLuaComponent(GameObject gmObj, Type type, LuaTable luaClsTable, LuaTable paramTb) {
            _luaClsTable = luaClsTable;
            return _AddLuaComponent(gmObj, type, paramTb);
        }

        // Awake runs inside AddComponent and reads the class and parameters set here.
        static LuaTable _AddLuaComponent(GameObject gmObj, Type type, LuaTable paramTb) {
            paramDict = paramTb;
            LuaBehaviour com = (LuaBehaviour)gmObj.AddComponent(type);
            paramDict = null;
            _luaClsName = string.Empty;
            _luaClsTable = null;
            return com._luaClsInst;
        }

        public LuaTable GetLuaClsInst() {
            return _luaClsInst;
        }

        protected void Awake() {
            LuaTable cls = _luaClsTable;
            if (cls == null) {
                // A panel wakes inside Instantiate, before PanelManager takes off the "(Clone)" suffix.
                string clsName = string.IsNullOrEmpty(_luaClsName) ? name.Replace("(Clone)", string.Empty) : _luaClsName;
                cls = LuaHelper.GetLuaManager().GetLuaState().GetTable(clsName);
            }
            if (cls != null) {
                LuaFunction create = cls.GetLuaFunction("New");
                _luaClsInst = create.Invoke<LuaTable, GameObject, LuaTable, LuaTable>(cls, gameObject, paramDict);
                create.Dispose();
            }
            CallLuaMethod("Awake");
        }

        protected void Start() {
            CallLuaMethod("Start");
        }

        protected void OnDestroy() {
            CallLuaMethod("OnDestroy");
            if (_luaClsInst != null) {
                _luaClsInst.Dispose();
                _luaClsInst = null;
            }
        }

        void CallLuaMethod(string funcName) {
            LuaFunction func = _luaClsInst == null ? null : _luaClsInst.GetLuaFunction(funcName);
            if (func != null) {
                func.Call(_luaClsInst);
                func.Dispose();
            }
        }
    }
}
