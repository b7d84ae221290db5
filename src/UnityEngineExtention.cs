/*
 * Adds GetOrAddComponent, which returns the object's existing T or adds one. Unity's overloaded
 * null check also treats a destroyed component as missing.
 */
using UnityEngine;
using UnityEngine.UI;

public static class UnityEngineExtention
{
    /// <summary>
    /// 有组件返回组件，无组件则添加组件
    /// </summary>
    /// <param name="mb"></param>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static T GetOrAddComponent<T>(this GameObject mb)
        where T : Component
    {
        T component = mb.GetComponent<T>();
        if (null == component)
        {
            component = mb.AddComponent<T>();
        }
        return component;
    }
}
