/*
 * Runs a drag task in which the object at Goods[0] is picked up, posed and shrunk, then moved
 * along the drag surface while a ray from its nozzle (child 2, along its local X axis) is tested
 * against the Germ entries. Each hit appends two half-second waits to a sequence node: the first
 * shows child 1 of Goods[0] and plays the spray sound plus a random germ sound, the second hides
 * it and turns the germ off as a target. OnUpdate drives that sequence, and the node reports
 * Success only when the hit count equals xijuncount at the end of a drag. Releasing restores the
 * saved rotation, scale and position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

internal class BlowKettle : ActionNode
{
    private CleanFaucetInfo cleanfaucetinfo;
    private SequenceNode sequence;
    /// <summary>
    /// Captured in OnBeginDrag and written back in GetRotationAndScale. OnDrag also compares
    /// against it to tell whether the object has moved yet.
    /// </summary>
    private Vector3 oldPosition;
    private Vector3 oldRotation;
    private Vector3 oldScale;
    public bool isenter = false;
    private bool isSuccess = false;
    /// <summary>
    /// Lets SetRotationAndScale record the rotation only on the first drag, so later drags return
    /// to that first pose and not to a tilted one.
    /// </summary>
    private bool first = true;

    /// <summary>
    /// execute stops SetPointToRay from re-entering itself. execute2 is set while a spray's two
    /// waits are queued, so no new spray starts until the second wait ends, about one second later.
    /// </summary>
    private bool execute = false;
    private bool execute2 = false;
    /// <summary>
    /// Raised once per queued spray. It is compared by equality with xijuncount (6) in OnEndDrag.
    /// </summary>
    private int count = 0;
    int xijuncount = 6;
    /// <summary>
    /// One of these three clips is picked at random for each spray.
    /// </summary>
    string[] xijunsound = new string[]
    {
        SoundName.taskshuamatong_xijun1,
        SoundName.taskshuamatong_xijun2,
        SoundName.taskshuamatong_xijun3
    };

    public BlowKettle(MyBehaviorTree behaviortree, CleanFaucetInfo cleanfaucetinfo) : base(behaviortree, null, null)
    {
        this.cleanfaucetinfo = cleanfaucetinfo;
    }

    protected override void OnStart()
    {
        // Created fresh on every start; sprays are appended to it during the drag and it only
        // advances when OnUpdate calls Update.
        sequence = new SequenceNode(this.bTree, string.Empty);

        // Limits touch input to the interact layer, so only Goods[0] can start the drag.
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask);
        cleanfaucetinfo.Goods[0].GetComponent<EventInterface>().SetDragHandler(OnBeginDrag, OnDrag, OnEndDrag);
    }

    protected override BTreeState OnUpdate()
    {
        sequence.Update();

        if (isSuccess)
        {
            return BTreeState.Success;
        }

        return BTreeState.Running;
    }
    private void SetPointToRay(Transform transform)
    {
        if (!execute)
        {
            execute = true;
            // This is the point one unit along the nozzle's local X axis; Raycast is given the
            // direction from the nozzle to that point.
            Vector3 translationXAxis = transform.TransformPoint(Vector3.right);
            Debug.DrawLine(transform.position, translationXAxis);

            RaycastHit hit;
            // Casts out to the camera's far clip plane against the UI3d layer only. A hit counts
            // only if its transform is one of the Germ entries.
            if (Physics.Raycast(transform.position, translationXAxis - transform.position, out hit, Camera.main.farClipPlane, (int)LayerInfo.UI3dLayerMask))
            {
                foreach (Transform germ_trans in cleanfaucetinfo.Germ)
                {
                    if (hit.transform == germ_trans.transform)
                    {
                        // While a spray is still pending, a further hit is ignored and is not
                        // counted.
                        if (!execute2)
                        {
                            SetPenHuTeXiao(hit.transform);
                        }
                    }
                }
            }
            execute = false;
        }
    }
    private void SetPenHuTeXiao(Transform trs)
    {
        execute2 = true;
        count++;
        WaitTimeAction waitTimeAction = new WaitTimeAction(this.bTree, 0.5f);
        waitTimeAction.SetEndHandler((ActionNode action, object args) => {
            cleanfaucetinfo.Goods[0].GetChild(1).gameObject.SetActive(true);
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskshuamatong_shuamatong_penshui);
            // The int overload of Random.Range excludes its upper bound, so the index is 0 to 2.
            int index = Random.Range(0, xijunsound.Length);
            TaskMethod.GetInstance().Z_AudioSourcePlay(xijunsound[index]);
        }, null);
        sequence.AddNode(waitTimeAction);

        WaitTimeAction waitTimeAction1 = new WaitTimeAction(this.bTree, 0.5f);
        waitTimeAction1.SetEndHandler((ActionNode action, object args) => {
            cleanfaucetinfo.Goods[0].GetChild(1).gameObject.SetActive(false);
            // With its collider off, that germ no longer blocks the nozzle ray through this box.
            // Its Animator starts and its material is replaced to mark it as done.
            trs.GetComponent<BoxCollider>().enabled = false;
            trs.GetComponent<Animator>().enabled = true;
            trs.GetComponent<MeshRenderer>().material = cleanfaucetinfo.Germ_Material;
            execute2 = false;
        }, null);
        sequence.AddNode(waitTimeAction1);
    }
    private void SetRotationAndScale(Vector3 eulerAngles, Vector3 scale)
    {
        if (first)
        {
            oldRotation = cleanfaucetinfo.Goods[0].rotation.eulerAngles;
            // The restore scale is fixed at 11 instead of being read from the object, unlike the
            // rotation above.
            oldScale = new Vector3(11, 11, 11);
            first = false;
        }
        cleanfaucetinfo.Goods[0].transform.eulerAngles = eulerAngles;
        cleanfaucetinfo.Goods[0].localScale = scale;
    }
    private void GetRotationAndScale(GameObject obj)
    {
        // Drag-end events for any other object leave the pose untouched. The layer is also put
        // back so the object can be picked again.
        if (obj.transform == cleanfaucetinfo.Goods[0])
        {
            cleanfaucetinfo.Goods[0].transform.eulerAngles = oldRotation;
            cleanfaucetinfo.Goods[0].localScale = oldScale;
            cleanfaucetinfo.Goods[0].position = oldPosition;

            Utility.SetLayer(obj.gameObject, LayerInfo.InteractLayer, true);
        }
    }

    private void OnBeginDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData data, GameObject interObj)
    {
        if (data.pointerEnter != null && obj.transform == cleanfaucetinfo.Goods[0])
        {
            isenter = true;
            oldPosition = obj.transform.position;
            // Moves the object to the top camera layer for as long as it is held.
            Utility.SetLayer(obj.gameObject, LayerInfo.TopCameraLayer, true);
            SetRotationAndScale(new Vector3(0, -144, -37), new Vector3(7, 7, 7));
        }
    }

    private void OnDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData data, GameObject interObj)
    {
        if (obj.transform == cleanfaucetinfo.Goods[0])
        {
            Ray ray = Camera.main.ScreenPointToRay(data.position);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
            {
                obj.transform.position = hit.point;
            }
        }

        // Tests the nozzle only once the object has left its starting position and no test is
        // already running.
        if (oldPosition - obj.transform.position != Vector3.zero && !execute)
        {
            SetPointToRay(obj.transform.GetChild(2).transform);
        }
    }

    private void OnEndDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData data, GameObject interObj)
    {
        GetRotationAndScale(obj);
        // Checked only on release. A drag that ends with the count at any value other than 6
        // leaves the node Running.
        if (count == xijuncount)
        {
            isSuccess = true;
        }
    }

    protected override void OnEnd()
    {
        // Detaches all three drag callbacks so the object stops driving this node after it ends.
        cleanfaucetinfo.Goods[0].GetComponent<EventInterface>().SetDragHandler(null, null, null);
    }
}
