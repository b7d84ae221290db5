/*
 * Waits for a click on any transform in allItem. On start, it moves each item onto the chosen
 * layer, enables its collider, adds that layer to the main camera's physics raycaster mask, and
 * registers a click listener. A click stores the clicked transform in clickTran, and OnUpdate then
 * reports Success. OnEnd removes the listeners and resets the status to Running for the next run.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine.EventSystems;
using BehaviorDesigner.Runtime.ObjectDrawers;

[TaskCategory("MyActions")]
public class MoreClickAction : Action
{
    public SharedTransformList allItem;
    public SharedTransform clickTran;
    [IntLayer]public SharedInt layer = 0;

    TaskStatus _status = TaskStatus.Running;

    public override void OnStart()
    {
        PhysicsRaycaster Pr = Camera.main.GetComponent<PhysicsRaycaster>(); //获取组件
        // Converts the layer index into a one-bit mask through its name; for example, layer 8
        // gives mask 256.
        int mask = LayerMask.GetMask(LayerMask.LayerToName(layer.Value));
        if (Pr)
        {
            // The OR adds this layer while keeping the layers the raycaster already handles.
            Pr.eventMask |= mask; //指定要处理的层级
        }
        if (allItem.Value.Count > 0)
        {
            for (int i = 0; i < allItem.Value.Count; i++)
            {
                Transform itemTran = allItem.Value[i].transform;
                itemTran.gameObject.layer = layer.Value;

                var itemCollider = itemTran.GetComponent<Collider>();
                // Each item must carry a Collider for the physics raycaster to hit it.
                itemCollider.enabled = true;

                MyEventTrigger Mt = itemTran.GetComponent<MyEventTrigger>();
                if (Mt == null)
                {
                    Mt = itemTran.gameObject.AddComponent<MyEventTrigger>();
                }
                Mt.enabled = true;
                Mt.AddListener(EventTriggerType.PointerClick, (eventData) =>
                {
                    OnPointerClick((PointerEventData)eventData);
                });
            }
        }
    }
    void OnPointerClick(PointerEventData eventData)
    {
        clickTran.Value = eventData.pointerEnter.transform;
        // OnUpdate returns Success from its next tick onward.
        _status = TaskStatus.Success;
    }
    public override TaskStatus OnUpdate()
    {
        return _status;
    }
    public override void OnEnd()
    {
        for (int i = 0; i < allItem.Value.Count; i++)
        {
            Transform itemTran = allItem.Value[i].transform;
            MyEventTrigger Mt = itemTran.GetComponent<MyEventTrigger>();
            Mt.RemoveListener(EventTriggerType.PointerClick);
            Mt.enabled = false;
            Mt = null;
        }
        // Resetting the status makes a restarted task wait for a new click.
        _status = TaskStatus.Running;
    }
}
