using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Cinemachine;
using LuaInterface;
using LuaFramework;
using EventInterface;
using BehaviorDesigner.Runtime;
//初始化导出给Lua使用的Delegate类
public partial class DelegateFactory
{
    /// <summary>
    /// Call once at startup, before Lua scripts create or invoke delegates.
    /// </summary>
    public static void Init()
    {
        Register();
    }
}
