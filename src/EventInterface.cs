/*
 * Relays the Unity pointer and drag events this object receives to at most one delegate per event,
 * then to virtual hooks that subclasses override. The delegates are set through the Set...Handler
 * methods. Each setter replaces the previous delegate instead of adding to it, and the
 * parameterless overloads clear them. Every relay calls the delegate with this gameObject, the
 * event data and a related object, then calls the hook.
 */
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 使用 MyEventTrigger
/// </summary>
[System.Obsolete("使用 MyEventTrigger")]
public class EventInterface : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler,
                                            IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// The third argument is the object the event relates to; which field of the event data
    /// supplies it differs per event.
    /// </summary>
    public delegate void EventHandler(GameObject obj, PointerEventData data, GameObject interObj = null);

    protected EventHandler beginDragHandler;
    protected EventHandler dragHandler;
    protected EventHandler endDragHandler;
    protected EventHandler clickHandler;
    protected EventHandler pointDown;
    protected EventHandler pointUp;

    public void SetClickHandler()
    {
        clickHandler = null;
    }

    public void SetClickHandler(EventHandler click)
    {
        clickHandler = click;
    }

    public void SetDownUpClickHandler()
    {
        pointDown = null;
        pointUp = null;
    }

    public void SetDownUpClickHandler(EventHandler clickdown, EventHandler clickup)
    {
        pointDown = clickdown;
        pointUp = clickup;
    }

    public void SetDragHandler()
    {
        endDragHandler = null;
        dragHandler = null;
        beginDragHandler = null;
    }

    public void SetDragHandler(EventHandler begin, EventHandler drag, EventHandler end)
    {
        endDragHandler = end;
        dragHandler = drag;
        beginDragHandler = begin;
    }

    /// <summary>
    /// NoToLua keeps these callbacks out of the Lua binding, so Lua scripts work through the
    /// setters instead.
    /// </summary>
    [NoToLua]
    public void OnBeginDrag(PointerEventData data)
    {
        if (beginDragHandler != null)
        {
            // Drag events pass data.pointerDrag, the object being dragged, to both the delegate
            // and the hook.
            beginDragHandler(gameObject, data, data.pointerDrag);
        }
        OnBeginDragForInternal(data.pointerDrag, data);
    }
    [NoToLua]
    public void OnDrag(PointerEventData data)
    {
        if (dragHandler != null)
        {
            dragHandler(gameObject, data, data.pointerDrag);
        }
        OnDragForInternal(data.pointerDrag, data);
    }
    [NoToLua]
    public void OnEndDrag(PointerEventData data)
    {
        if (endDragHandler != null)
        {
            endDragHandler(gameObject, data, data.pointerDrag);
        }
        OnEndDragForInternal(data.pointerDrag, data);
    }
    [NoToLua]
    public void OnPointerClick(PointerEventData data)
    {
        if (clickHandler != null)
        {
            // Clicks pass data.pointerEnter, the object under the pointer.
            clickHandler(gameObject, data, data.pointerEnter);
        }
        OnPointerClickForInternal(data.pointerEnter, data);
    }
    [NoToLua]
    public void OnPointerDown(PointerEventData data)
    {
        if (pointDown != null)
        {
            // On press, the delegate gets data.pointerPress while the hook gets the object hit by
            // the press raycast. On release the two sources are swapped.
            pointDown(gameObject, data, data.pointerPress);
        }
        OnPointerDownInternal(data.pointerPressRaycast.gameObject, data);
    }

    [NoToLua]
    public void OnPointerUp(PointerEventData data)
    {
        if (pointUp != null)
        {
            pointUp(gameObject, data, data.pointerPressRaycast.gameObject);
        }
        OnPointerUpInternal(data.pointerPress, data);
    }

    [NoToLua]
    public virtual void OnPointerUpInternal(GameObject go, PointerEventData data) { }
    [NoToLua]
    public virtual void OnPointerDownInternal(GameObject go, PointerEventData data) { }
    [NoToLua]
    public virtual void OnBeginDragForInternal(GameObject gmObj, PointerEventData data) { }
    [NoToLua]
    public virtual void OnDragForInternal(GameObject gmObj, PointerEventData data) { }
    [NoToLua]
    public virtual void OnEndDragForInternal(GameObject gmObj, PointerEventData data) { }
    [NoToLua]
    public virtual void OnPointerClickForInternal(GameObject gmObj, PointerEventData data) { }
}
