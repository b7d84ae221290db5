/*
 * Drag-and-drop task. On start, it limits the main camera's physics raycaster to the chosen layer,
 * hooks begin, drag and end-drag listeners onto every child of allItem, and moves the allTrigger
 * objects onto LayerInfo.ClearUpLayer. While dragging, the grabbed child follows the pointer, and
 * each step casts a ray against ClearUpLayerMask. A hit sets status to Success and can pick
 * showObject from the triggerShow entry matching the hit trigger, hide the item or snap it back,
 * add to globalList, and play a sound. Releasing without a hit snaps the item back, and OnEnd
 * removes the listeners.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine.EventSystems;
using LuaFramework;
using BehaviorDesigner.Runtime.ObjectDrawers;
[TaskCategory("MyActions")]
public class MoreTouchDragAction : Action
{
    public Transform[] allItem;
    public Transform[] allTrigger;
    public Transform[] triggerShow;
    public SharedGameObject showObject;
    public SharedBool globalListAdd;
    public AudioClip[] effectSounds;
    public SharedTransformList globalList;

    private Transform _curTrans;
    [IntLayer]public SharedInt layer=0;
    public SharedBool successActive = true;
    public SharedBool clickSound = false;
    int _layer;

    /// <summary>
    /// Failure while idle; OnStart switches it to Running, and a drop onto a trigger switches it to
    /// Success.
    /// </summary>
    TaskStatus _status = TaskStatus.Failure;
    private Vector3 _oldPostion = Vector3.zero;
    public override void OnStart()
    {
        _status = TaskStatus.Running;
        // Assignment replaces the whole mask, so only objects on this layer receive pointer
        // events.
        Camera.main.GetComponent<PhysicsRaycaster>().eventMask = LayerMask.GetMask(LayerMask.LayerToName(layer.Value)); //指定要处理的层级

        CheckEvent(allItem);

        //处理遮挡问题
        for (int i = 0; i < allTrigger.Length; i++)
        {
            // The drag raycast only looks at ClearUpLayerMask, so these triggers are the drop
            // targets it can hit.
            allTrigger[i].gameObject.layer = LayerInfo.ClearUpLayer;
        }
    }

    /// <summary>
    /// Only the direct children of each entry become draggable, not the entries themselves.
    /// </summary>
    private void CheckEvent(Transform[] items)
    {
        for (int i = 0; i < items.Length; i++)
        {
            for (int j = 0; j < items[i].childCount; j++)
            {
                GameObject itemObj = items[i].GetChild(j).gameObject;

                MyEventTrigger myTrigger = null;
                if (itemObj.GetComponent<MyEventTrigger>() == null)
                {
                    myTrigger = itemObj.AddComponent<MyEventTrigger>();
                }
                else
                {
                    myTrigger = itemObj.GetComponent<MyEventTrigger>();
                }
                // Moves the child onto the raycaster's layer so pointer events can reach it.
                itemObj.gameObject.layer = layer.Value;
                myTrigger.enabled = true;
                // Listeners are added on every OnStart; OnEnd removes them so repeated runs do not
                // stack them.
                SetDragHandler(myTrigger);
            }
        }
    }
    public void SetDragHandler(MyEventTrigger eventTrigger)
    {
        //开始拖拽
        eventTrigger.AddListener(EventTriggerType.BeginDrag, (eventData) =>
        {
            OnBeginDrag((PointerEventData)eventData);
        });
        //拖拽
        eventTrigger.AddListener(EventTriggerType.Drag, (eventData) =>
        {
            OnDrag((PointerEventData)eventData);
        });
        //结束拖拽
        eventTrigger.AddListener(EventTriggerType.EndDrag, (eventData) =>
        {
            OnEndDrag((PointerEventData)eventData);
        });
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (eventData.pointerEnter == null)
        {
            // With nothing under the pointer, no item is grabbed or recorded.
            return;
        }
        _curTrans = eventData.pointerEnter.transform;
        // The start position is kept so the item can snap back after a drop or a release.
        _oldPostion = _curTrans.position;

        if (clickSound.Value)
        {
            // The first clip plays on pickup and the second on a successful drop; each plays only
            // if the array is long enough to hold it.
            if(effectSounds.Length>0)
            LuaHelper.GetSoundManager().PlayEffectSound(effectSounds[0]);
        }
    }
    public void OnDrag(PointerEventData eventData)
    {
        if (_curTrans == null)
        {
            return;
        }
        // Moves the item in screen space: project to the screen, add the pointer delta, then
        // project back. The projected z is kept, so depth is unchanged; for example, (100,200,5)
        // plus delta (10,-4) gives (110,196,5) before converting back.
        Vector3 obj_Screen_Pos = Camera.main.WorldToScreenPoint(_curTrans.position);
        obj_Screen_Pos = obj_Screen_Pos + (Vector3)eventData.delta;
        _curTrans.position = Camera.main.ScreenToWorldPoint(obj_Screen_Pos);

        Ray ray = Camera.main.ScreenPointToRay(obj_Screen_Pos);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, LayerInfo.ClearUpLayerMask))
        {
            // The trigger index i selects triggerShow[i], and within it the child named like the
            // dragged item; for example, dropping "apple" on allTrigger[2] yields
            // triggerShow[2].Find("apple").
            if (triggerShow.Length!=0&&IsTrigger(hit.transform.name) != -1)
            {
                showObject.Value = triggerShow[IsTrigger(hit.transform.name)].Find(_curTrans.transform.name).gameObject;
                Debug.Log(showObject.Value);
            }
            // With successActive false the item is hidden; otherwise it returns to its start
            // position.
            if (!successActive.Value)
            {
                _curTrans.gameObject.SetActive(false);
            }
            else
            {
                _curTrans.position = _oldPostion;
            }
            if (globalListAdd.Value)
            {
                // Uses whatever showObject holds, so showObject must already be set when no
                // triggerShow match occurred.
                globalList.Value.Add(showObject.Value.transform);
            }
            if (clickSound.Value)
            {
                if (effectSounds.Length > 1)
                    LuaHelper.GetSoundManager().PlayEffectSound(effectSounds[1]);
            }
            _status = TaskStatus.Success;
        }
    }
    /// <summary>
    /// Returns the index of the first trigger whose name equals the given name, or -1 when none
    /// does.
    /// </summary>
    public int IsTrigger(string name)
    {
        for (int i = 0; i < allTrigger.Length; i++)
        {
            if (name == allTrigger[i].name)
            {
                return i;
            }
        }
        return -1;
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        if (_curTrans == null)
        {
            return;
        }
        // On release the item always returns to where the drag began.
        _curTrans.position = _oldPostion;
    }
    public override TaskStatus OnUpdate()
    {
        return _status;
    }
    public override void OnEnd()
    {
        for (int i = 0; i < allItem.Length; i++)
        {
            for (int j = 0; j < allItem[i].childCount; j++)
            {
                GameObject itemObj = allItem[i].GetChild(j).gameObject;

                MyEventTrigger myTrigger = null;

                myTrigger = itemObj.GetComponent<MyEventTrigger>();
                // Every child of allItem must still carry the MyEventTrigger added in OnStart.
                myTrigger.RemoveListener();
            }
        }
        _status = TaskStatus.Failure;
    }
}
