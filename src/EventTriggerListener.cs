/*
 * Forwards pointer click, down, enter and exit events to public callbacks, passing the object the
 * listener sits on. Get returns the existing component or adds one, so repeated Get calls on one
 * object share the same four callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 把物体的指针事件（点击、按下、进入、离开）转给回调，回调参数是这个物体
/// </summary>
public class EventTriggerListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Assigning with = replaces any earlier handler, while += adds to it; a null field makes the
    /// matching event do nothing.
    /// </summary>
    public Action<GameObject> onClick;
    public Action<GameObject> onDown;
    public Action<GameObject> onEnter;
    public Action<GameObject> onExit;

    //有就返回 没有就挂一个
    public static EventTriggerListener Get(GameObject go)
    {
        return go.GetOrAddComponent<EventTriggerListener>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null) onClick(gameObject);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) onDown(gameObject);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null) onEnter(gameObject);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null) onExit(gameObject);
    }
}
