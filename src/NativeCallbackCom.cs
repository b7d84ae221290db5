/*
 * A Lua-driven component that relays strings from native code into Lua. On Awake it looks up the
 * Lua function named by luaCbFunName on its Lua class instance. NativeCallback forwards each
 * incoming string to that function, and OnDestroy disposes the reference. EventNativeToLua instead
 * decodes a JSON object and broadcasts it through the Lua Event module under its eventid.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;
using LuaFramework;

public class NativeCallbackCom : LuaBehaviour
{
    /// <summary>
    /// Matches the name of the NativeCallback method, so callers that address it by string stay in
    /// step.
    /// </summary>
    public const string CSharpCbFunName = "NativeCallback";

    LuaFunction _luaCallback = null;
    public string luaCbFunName = string.Empty;

    public static LuaTable AddLuaComponent(GameObject gmObj, string luaClsName, LuaTable paramDict)
    {
        return LuaBehaviour._AddLuaComponent(gmObj, typeof(NativeCallbackCom), luaClsName, paramDict);
    }

    public static LuaTable AddLuaComponent(GameObject gmObj, LuaTable luaClsTable, LuaTable paramTb)
    {
        return LuaBehaviour._AddLuaComponent(gmObj, typeof(NativeCallbackCom), luaClsTable, paramTb);
    }

    void Awake()
    {
        // Runs first because the lookup below reads _luaClsInst.
        base.Awake();

        this._luaCallback = this._luaClsInst.GetLuaFunction(this.luaCbFunName);
        if (this._luaCallback == null)
        {
            Debug.Log(this.name + " " + this.luaCbFunName + " null");
        }
    }

    void OnDestroy()
    {
        if (this._luaCallback != null)
        {
            this._luaCallback.Dispose();
            // Cleared after disposal so the reference is not used again.
            this._luaCallback = null;
        }

        base.OnDestroy();
    }

    void NativeCallback(string data)
    {
        Debug.Log(string.Format("c# NativeCallback {0}", data));

        if (_luaCallback != null)
        {
            _luaCallback.Call(this._luaClsInst, data);
        }
        else
        {
            Debug.Log("c# _luaCallback null");
        }
    }

    public void EventNativeToLua(string jsonstr)
    {
        // The input must be a JSON object; its eventid becomes the event key and the raw string is
        // passed along unchanged.
        Hashtable data = (Hashtable)MiniJSON.jsonDecode(jsonstr);
        Debug.Log ("EventNativeToLua " + jsonstr);
        Util.CallMethod("Event", "Brocast", data["eventid"], jsonstr);
    }
}
