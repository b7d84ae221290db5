/*
 * Connects Lua script code with native platform code. A Lua-backed component looks up two Lua
 * functions by the names held in its public fields. It sends login and pay requests to the native
 * side as JSON and passes native replies back into the Lua instance. Each outgoing request gets
 * this GameObject's name and the name of the matching reply method. Two synchronous queries parse
 * the native JSON reply and return one field.
 */
using UnityEngine;
using CString = System.String;
using LuaInterface;
using Debugger = UnityEngine.Debug;
using UObject = UnityEngine.Object;
using GObject = UnityEngine.GameObject;
using LitJson;
using LuaFramework;

public class WeiXinCom : LuaBehaviour {
    private LuaFunction _loginFun = null;
    private LuaFunction _payFun = null;

    private string LOGIN_ASYNID             = "Login_ASynID";
    private string PAY_ASYNID               = "Pay_ASynID";
    private string ISWXAPPINSTALLED_SYNID   = "IsWXAppInstalled_SynID";
    private string GETWXAPPID_SYNID         = "GetWXAppID_SynID";

    public CString loginFunName = CString.Empty;
    public CString payFunName = CString.Empty;

    public static LuaTable AddLuaComponent(GObject gmObj, CString luaClsName, LuaTable paramDict) {
        return _AddLuaComponent(gmObj, typeof(WeiXinCom), luaClsName, paramDict);
    }

    public static LuaTable AddLuaComponent(GObject gmObj, LuaTable luaClsTable, LuaTable paramTb) {
        return _AddLuaComponent(gmObj, typeof(WeiXinCom), luaClsTable, paramTb);
    }

    /// <summary>
    /// loginFunName and payFunName must be set before Awake runs. A function that isn't found is
    /// only logged, and its field stays null, so the matching reply method logs instead of calling.
    /// </summary>
    void Awake() {
        // The lookups below read _luaClsInst, so base.Awake runs before them.
        base.Awake();
        _loginFun = this._luaClsInst.GetLuaFunction(loginFunName);
        if (_loginFun == null) {
            Debugger.Log(name + " " + loginFunName + " null");
        }

        _payFun = this._luaClsInst.GetLuaFunction(payFunName);
        if (_payFun == null) {
            Debugger.Log(name + " " + payFunName + " null");
        }
    }

    /// <summary>
    /// The Lua function references are disposed and set to null before base.OnDestroy, so a reply
    /// that arrives later finds null and only logs.
    /// </summary>
    void OnDestroy() {
        if (_loginFun != null) {
            _loginFun.Dispose();
            _loginFun = null;
        }

        if (_payFun != null) {
            _payFun.Dispose();
            _payFun = null;
        }

        base.OnDestroy();
    }

    private void Login(CString jsStr) {
        JsonData jsObj = JsonMapper.ToObject(jsStr);
        // Example: a request {"amount":1} is sent as {"amount":1,"nodeName":<this object's
        // name>,"funName":"NativeLoginCallback"}.
        jsObj["nodeName"] = this.gameObject.name;
        jsObj["funName"] = "NativeLoginCallback";
        jsStr = JsonMapper.ToJson(jsObj);
        NativeCall.SendEvent(LOGIN_ASYNID, jsStr);
    }

    private void NativeLoginCallback(CString jsStr) {
        Debugger.Log(string.Format("c# NativeLoginCallback {0}", jsStr));
        if (_loginFun != null) {
            // The Lua instance is passed as the first argument, so the Lua function receives it as
            // its self.
            _loginFun.Call<LuaTable, CString>(_luaClsInst, jsStr);
        } else {
            Debugger.Log("c# _luaCallback null");
        }
    }

    private void Pay(CString jsStr) {
        JsonData jsObj = JsonMapper.ToObject(jsStr);
        jsObj["nodeName"] = this.gameObject.name;
        jsObj["funName"] = "NativePayCallback";
        jsStr = JsonMapper.ToJson(jsObj);
        NativeCall.SendEvent(PAY_ASYNID, jsStr);
    }

    private void NativePayCallback(CString jsStr) {
        Debugger.Log(string.Format("c# NativePayCallback {0}", jsStr));
        if (_payFun != null) {
            _payFun.Call<LuaTable, CString>(_luaClsInst, jsStr);
        } else {
            Debugger.Log("c# _luaCallback null");
        }
    }

    public bool CheckInstalled() {
        string jsStr = NativeCall.SendEvent(ISWXAPPINSTALLED_SYNID, string.Empty);
        JsonData jsObj = JsonMapper.ToObject(jsStr);
        // Expects the synchronous reply to be a JSON object with a boolean ret field.
        return (bool)jsObj["ret"];
    }

    public string GetAppId() {
        string jsStr = NativeCall.SendEvent(GETWXAPPID_SYNID, string.Empty);
        JsonData jsObj = JsonMapper.ToObject(jsStr);
        // Expects the synchronous reply to be a JSON object with a string appId field.
        return (string)jsObj["appId"];
    }
}
