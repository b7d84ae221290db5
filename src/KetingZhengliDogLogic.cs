/*
 * Drives a dog character from the drag messages that DragItemCom and KetingItem broadcast,
 * listening only while enabled. On each drag move the pointer is cast onto the interact-task
 * layer. A reachable point sends the dog running there while it looks at the dragged item;
 * otherwise it cries once. canCry carries across drags and limits crying to once per stretch
 * without a reachable point.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using com.ootii.Messages;

public class KetingZhengliDogLogic : MonoBehaviour
{

    public Animal dogComponent = null;
    bool canCry = true;
    // Use this for initialization
    void Start()
    {

    }

    private void OnEnable()
    {
        MessageDispatcher.AddListener(Events.JOY_CLASSIFY_DRAGING, Draging);
        MessageDispatcher.AddListener(Events.JOY_CLASSIFY_DRAGING_START, StartDraging);
        MessageDispatcher.AddListener(Events.JOY_CLASSIFY_DRAGING_END, EndDraging);
    }

    private void OnDisable()
    {
        MessageDispatcher.RemoveListener(Events.JOY_CLASSIFY_DRAGING, Draging);
        MessageDispatcher.RemoveListener(Events.JOY_CLASSIFY_DRAGING_START, StartDraging);
        MessageDispatcher.RemoveListener(Events.JOY_CLASSIFY_DRAGING_END, EndDraging);
    }

    void StartDraging(IMessage message)
    {

    }

    void Draging(IMessage message)
    {

        Transform targetTrans;
        // The sender is expected to be a DragItemCom or a KetingItem; its transform becomes the
        // dog's look target.
        DragItemCom item = message.Sender as DragItemCom;
        if (item != null)
        {
            targetTrans = item.transform;
        }
        else
        {
            KetingItem keitingitem = message.Sender as KetingItem;
            targetTrans = keitingitem.transform;
        }
        PointerEventData eventdata = message.Data as PointerEventData;
        Ray rayend = Camera.main.ScreenPointToRay(eventdata.position);
        RaycastHit hitend;
        if (Physics.Raycast(rayend, out hitend, Camera.main.farClipPlane, LayerInfo.InteractTaskLayerMask))
        {
            if (dogComponent.CanRunTo(hitend.point))
            {
                dogComponent.StartRun(hitend.point, false, true);
                dogComponent.lookatTarget = targetTrans;
                // Reaching a valid point re-arms the cry.
                canCry = true;
            }
        }
        else
        {
            if (canCry)
            {
                dogComponent.Cry_A();
                canCry = false;
            }
        }
    }

    void EndDraging(IMessage message)
    {
        // Cries on release unless it already cried since the last reachable point. For example,
        // run, then leave the reachable area (cry), then release: there is no second cry.
        if (canCry)
        {
            dogComponent.Cry_A();
            canCry = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
