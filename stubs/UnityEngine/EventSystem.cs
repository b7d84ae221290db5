// Engine stand-in (not Unity's code): the event system that turns the pointer the frame loop is given
// (Input's mouse, or its first touch) into pointer events on the object under it: raycasters find the
// objects (PhysicsRaycaster: colliders seen by its camera; GraphicRaycaster: UI graphics whose rect holds
// the point), and the input module sends enter/exit, down/up/click and begin-drag/drag/end-drag/drop.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract Camera eventCamera { get; }
        public virtual int sortOrderPriority { get { return int.MinValue; } }
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);

        internal static readonly List<BaseRaycaster> all = new List<BaseRaycaster>();
        protected virtual void OnEnable() { if (!all.Contains(this)) all.Add(this); }
        protected virtual void OnDisable() { all.Remove(this); }
    }

    public class PhysicsRaycaster : BaseRaycaster
    {
        public int eventMask { get; set; } = -1;
        public override Camera eventCamera { get { return GetComponent<Camera>() ?? Camera.main; } }

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Camera cam = eventCamera;
            if (cam == null) return;
            Ray ray = cam.ScreenPointToRay(eventData.position);
            foreach (RaycastHit hit in Physics.RaycastAll(ray, cam.farClipPlane, cam.cullingMask & eventMask))
                resultAppendList.Add(new RaycastResult
                {
                    gameObject = hit.collider.gameObject, module = this, distance = hit.distance,
                    worldPosition = hit.point, worldNormal = hit.normal, screenPosition = eventData.position
                });
        }
    }

    /// <summary>
    /// Here it inherits the 3D raycast unchanged, so it hits 3D colliders; Unity's
    /// Physics2DRaycaster overrides Raycast to query 2D colliders instead.
    /// </summary>
    public class Physics2DRaycaster : PhysicsRaycaster { }

    public abstract class BaseInputModule : UIBehaviour
    {
        public abstract void Process();
    }

    public class PointerInputModule : BaseInputModule
    {
        public class MouseButtonEventData { }

        PointerEventData pointer;
        Vector2 lastPosition;
        /// <summary>
        /// Fixed at 10 pixels; Unity reads the EventSystem's pixelDragThreshold (default 10).
        /// </summary>
        const float dragThreshold = 10f;

        static List<RaycastResult> RaycastAll(PointerEventData data)
        {
            var results = new List<RaycastResult>();
            foreach (BaseRaycaster r in BaseRaycaster.all.ToArray())
                if (r != null && r.isActiveAndEnabled) r.Raycast(data, results);
            // Sorts on fewer keys than Unity, which also compares camera depth, render order,
            // sorting layer and sorting order before depth and distance.
            return results.OrderByDescending(r => r.module != null ? r.module.sortOrderPriority : 0)
                .ThenByDescending(r => r.depth).ThenBy(r => r.distance).ToList();
        }

        /// <summary>
        /// Tracks one pointer, the first touch or else the left mouse button; Unity's
        /// StandaloneInputModule also handles every touch, the other mouse buttons, scrolling and
        /// keyboard navigation.
        /// </summary>
        public override void Process()
        {
            bool held, down, up;
            Vector2 position;
            if (Input.touchCount > 0)
            {
                Touch t = Input.GetTouch(0);
                position = t.position;
                down = t.phase == TouchPhase.Began;
                up = t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled;
                held = !up;
            }
            else
            {
                position = Input.mousePosition;
                down = Input.GetMouseButtonDown(0);
                up = Input.GetMouseButtonUp(0);
                held = Input.GetMouseButton(0);
            }
            if (pointer == null) { pointer = new PointerEventData(EventSystem.current); lastPosition = position; }
            pointer.Reset();
            pointer.delta = position - lastPosition;
            lastPosition = position;
            pointer.position = position;
            List<RaycastResult> hits = RaycastAll(pointer);
            RaycastResult first = hits.FirstOrDefault();
            pointer.pointerCurrentRaycast = first;
            GameObject current = first.gameObject;

            if (pointer.pointerEnter != current)
            {
                if (pointer.pointerEnter != null) ExecuteEvents.ExecuteHierarchy(pointer.pointerEnter, pointer, ExecuteEvents.pointerExitHandler);
                pointer.pointerEnter = current;
                if (current != null) ExecuteEvents.ExecuteHierarchy(current, pointer, ExecuteEvents.pointerEnterHandler);
            }

            if (down)
            {
                pointer.pressPosition = position;
                pointer.pointerPressRaycast = first;
                pointer.eligibleForClick = true;
                pointer.delta = Vector2.zero;
                pointer.dragging = false;
                GameObject pressed = ExecuteEvents.ExecuteHierarchy(current, pointer, ExecuteEvents.pointerDownHandler)
                    ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(current);
                pointer.pointerPress = pressed;
                pointer.rawPointerPress = current;
                pointer.clickTime = Time.unscaledTime;
                pointer.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(current);
                if (pointer.pointerDrag != null) ExecuteEvents.Execute(pointer.pointerDrag, pointer, ExecuteEvents.initializePotentialDrag);
            }

            if (held && !down && pointer.pointerDrag != null)
            {
                if (!pointer.dragging && (position - pointer.pressPosition).sqrMagnitude >= dragThreshold * dragThreshold)
                {
                    ExecuteEvents.Execute(pointer.pointerDrag, pointer, ExecuteEvents.beginDragHandler);
                    pointer.dragging = true;
                    pointer.eligibleForClick = false;
                }
                if (pointer.dragging) ExecuteEvents.Execute(pointer.pointerDrag, pointer, ExecuteEvents.dragHandler);
            }

            // When a touch ends, pointerEnter is kept and no exit is sent; Unity sends
            // pointer-exit up the hierarchy and clears pointerEnter on touch release.
            if (up)
            {
                ExecuteEvents.Execute(pointer.pointerPress, pointer, ExecuteEvents.pointerUpHandler);
                GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(current);
                if (pointer.pointerPress != null && pointer.pointerPress == clickHandler && pointer.eligibleForClick)
                    ExecuteEvents.Execute(pointer.pointerPress, pointer, ExecuteEvents.pointerClickHandler);
                else if (pointer.pointerDrag != null && pointer.dragging)
                    ExecuteEvents.ExecuteHierarchy(current, pointer, ExecuteEvents.dropHandler);
                if (pointer.pointerDrag != null && pointer.dragging) ExecuteEvents.Execute(pointer.pointerDrag, pointer, ExecuteEvents.endDragHandler);
                pointer.eligibleForClick = false;
                pointer.pointerPress = null;
                pointer.rawPointerPress = null;
                pointer.dragging = false;
                pointer.pointerDrag = null;
            }
        }
    }

    public class StandaloneInputModule : PointerInputModule { }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        public BaseInputModule currentInputModule { get { return GetComponent<BaseInputModule>(); } }

        protected virtual void OnEnable() { if (current == null) current = this; }
        /// <summary>
        /// Disabling the current system leaves current null even when another is enabled; Unity
        /// moves on to the next enabled EventSystem.
        /// </summary>
        protected virtual void OnDisable() { if (current == this) current = null; }

        protected virtual void Update()
        {
            if (current != this) return;
            currentInputModule?.Process();
        }
    }

    /// <summary>
    /// Unity's EventTrigger also implements the scroll, select, deselect, update-selected, move,
    /// submit and cancel handlers; this one cannot receive those events.
    /// </summary>
    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler,
        IPointerClickHandler, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler
    {
        [System.Serializable]
        public class TriggerEvent : UnityEngine.Events.UnityEvent<BaseEventData> { }

        [System.Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        List<Entry> entries;
        public List<Entry> triggers { get { return entries ?? (entries = new List<Entry>()); } set { entries = value; } }

        void Send(EventTriggerType id, BaseEventData eventData)
        {
            foreach (Entry e in triggers.ToArray())
                if (e.eventID == id && e.callback != null) e.callback.Invoke(eventData);
        }

        public virtual void OnPointerEnter(PointerEventData eventData) { Send(EventTriggerType.PointerEnter, eventData); }
        public virtual void OnPointerExit(PointerEventData eventData) { Send(EventTriggerType.PointerExit, eventData); }
        public virtual void OnPointerDown(PointerEventData eventData) { Send(EventTriggerType.PointerDown, eventData); }
        public virtual void OnPointerUp(PointerEventData eventData) { Send(EventTriggerType.PointerUp, eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { Send(EventTriggerType.PointerClick, eventData); }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { Send(EventTriggerType.InitializePotentialDrag, eventData); }
        public virtual void OnBeginDrag(PointerEventData eventData) { Send(EventTriggerType.BeginDrag, eventData); }
        public virtual void OnDrag(PointerEventData eventData) { Send(EventTriggerType.Drag, eventData); }
        public virtual void OnEndDrag(PointerEventData eventData) { Send(EventTriggerType.EndDrag, eventData); }
        public virtual void OnDrop(PointerEventData eventData) { Send(EventTriggerType.Drop, eventData); }
    }

    public class EventHandle { }
}
