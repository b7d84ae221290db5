/*
 * Static Lua load paths and switches: source folders under Application.dataPath for the editor,
 * and a device folder under Application.persistentDataPath built from osDir.
 */
using UnityEngine;

/// <summary>
/// lua代码加载路径，C#代码中通常使用这个类
/// </summary>
public static class LuaConst {
    public static string luaDir = Application.dataPath + "/_LuaFramework/Lua";                          //lua逻辑代码目录
    public static string toluaDir = Application.dataPath + "/_LuaFramework/ToLua/Lua";                     //tolua代码目录
    public static string myLuaDir = Application.dataPath + "/_Scripts/Lua/";                     //自己的tolua代码目录

    public static string osDir = "Android";
    /// <summary>
    /// Static initializers run once in declaration order, so luaResDir and zbsDir keep the initial
    /// osDir value even if osDir is reassigned later.
    /// </summary>
    public static string luaResDir = string.Format("{0}/{1}/Lua", Application.persistentDataPath, osDir);      //手机运行时lua存放目录
    public static string zbsDir = luaResDir + "/mobdebug/";                                                     //ZeroBraneStudio目录
    public static bool openLuaSocket = true;               //是否打开LuaSocket功能，即C#和Lua通信
    public static bool openLuaDebugger = false;            //是否打开调试模式
}
