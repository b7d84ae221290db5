/*
 * Drives a scrubbing drag with Goods[1]. During the drag, whenever the pointer also hits the
 * clear-up layer and has moved more than dragMinDis pixels since the last recorded point, a foam
 * clone is spawned at that spot. The clone is registered with a FoamArea1 grid built over
 * Goods[4]'s AreaPlane. Each such stroke plays the germs' "dong" animation and the scrub sound.
 * Releasing pauses the germ animators, stops the sound and returns the brush. If coverage then
 * exceeds scrubPercent, the drag handlers are removed and the node reports Success.
 */
using UnityEngine;
using UnityEngine.EventSystems;

internal class ToiletBrush : ActionNode
{
    private CleanFaucetInfo cleanfaucetinfo;
    /// <summary>
    /// Minimum pointer travel in pixels between foam spawns. With Screen.width 1920 and
    /// scrubLengthPercent 5, it is 1920 × 0.02 = 38.4.
    /// </summary>
    private float dragMinDis;
    /// <summary>
    /// Updated only when the clear-up surface is hit, so the first delta is measured from (0,0).
    /// </summary>
    private Vector2 beginDragPos = Vector2.zero;

    private Vector3 oldPosition;
    private Vector3 oldScale;

    private Transform foamTranForCulery;
    private Material foamMatForCulery;
    public bool isenter = false;
    private bool isSuccess = false;

    FoamArea1 foamAreaForCulery;
    private SequenceNode sequence;

    public ToiletBrush(MyBehaviorTree behaviortree, CleanFaucetInfo cleanfaucetinfo) : base(behaviortree, null, null)
    {
        this.cleanfaucetinfo = cleanfaucetinfo;
        foamAreaForCulery = new FoamArea1();
    }

    protected override void OnStart()
    {
        sequence = new SequenceNode(this.bTree, string.Empty);

        // Moves BoxPlane[0] to the position and rotation of BoxPlane[1].
        cleanfaucetinfo.BoxPlane[0].transform.position = cleanfaucetinfo.BoxPlane[1].transform.position;
        cleanfaucetinfo.BoxPlane[0].eulerAngles = cleanfaucetinfo.BoxPlane[1].eulerAngles;

        BoxCollider foamAreaColForCulery = cleanfaucetinfo.Goods[4].Find("AreaPlane").GetComponent<BoxCollider>();
        // The grid lives in the local space of Goods[4]'s first child. That is where AddFoam
        // parents and measures clones, so both sets of rects compare directly.
        foamAreaForCulery.Init(FoamArea1.GetRelationRect(foamAreaColForCulery, cleanfaucetinfo.Goods[4].GetChild(0)));

        dragMinDis = Screen.width * (cleanfaucetinfo.scrubLengthPercent / 250f);
        foamTranForCulery = cleanfaucetinfo.Goods[1].transform.Find("FoamForCulery");
        foamMatForCulery = foamTranForCulery.GetComponent<Renderer>().material;

        Utility.SetTouchMask(Camera.main, (int)LayerInfo.InteractLayerMask | (int)LayerInfo.ClearUpLayerMask);

        cleanfaucetinfo.Goods[4].gameObject.SetActive(true);

        cleanfaucetinfo.Goods[1].GetComponent<EventInterface>().SetDragHandler(OnBeginDrag, OnDrag, OnEndDrag);
    }

    private void AddFoam(Vector3 pos)
    {
        GameObject foam = Object.Instantiate(foamTranForCulery.gameObject);
        foam.SetActive(true);
        foam.transform.SetParent(cleanfaucetinfo.Goods[4].GetChild(0));
        foam.transform.localEulerAngles = Vector3.zero;
        foam.transform.localScale = ScaleAction.GetLocalEndScale(foam.transform, foamTranForCulery.lossyScale);
        foam.transform.position = pos;
        // Layer 0 is Unity's Default layer, which takes the clone out of the interactive layers.
        foam.layer = 0;

        BoxCollider foamCol = foam.GetComponent<BoxCollider>();
        foamAreaForCulery.AddRect(foam.transform, FoamArea1.GetRelationRect(foamCol, cleanfaucetinfo.Goods[4].GetChild(0).transform));

        // The clone starts at 90% size and grows to its full scale over half a second.
        var endScale = foam.transform.localScale;
        foam.transform.localScale = foam.transform.localScale * 0.9f;
        LeanTween.scale(foam, endScale, 0.5f);
    }

    private bool isEnoughPaoMo()
    {
        float percent = foamAreaForCulery.GetCoverPercent();
        // Strict comparison. With scrubPercent 0.6 it needs at least 102 of the 169 cells removed,
        // since 0.6 × 169 = 101.4.
        return (percent > cleanfaucetinfo.scrubPercent);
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

    private void OnBeginDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData data, GameObject interObj)
    {
        if (data.pointerEnter != null && obj.transform == cleanfaucetinfo.Goods[1])
        {
            isenter = true;
            Utility.SetLayer(obj.gameObject, LayerInfo.TopCameraLayer, true);
            oldPosition = obj.transform.position;
            oldScale = new Vector3(10, 10, 10);
        }
    }

    private void OnDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData data, GameObject interObj)
    {
        if (obj.transform == cleanfaucetinfo.Goods[1])
        {
            // Vector3.one serves as the "no clear-up hit" marker, and the foam step below is
            // skipped while it stands.
            Vector3 point = Vector3.one;

            Ray ray = Camera.main.ScreenPointToRay(data.position);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
            {
                Debug.DrawLine(Camera.main.transform.position, hit.point);
                obj.transform.position = hit.point;

                if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.ClearUpLayerMask))
                {
                    point = hit.point;
                }
                else
                {
                    // Off the clear-up surface, the brush stays on the top camera layer.
                    Utility.SetLayer(obj.gameObject, LayerInfo.TopCameraLayer, true);
                }
            }

            if (point != Vector3.one)
            {
                Vector2 deltaPosition = data.position - beginDragPos;
                beginDragPos = data.position;
                Utility.SetLayer(obj.gameObject, LayerInfo.InteractLayer, true);

                if (deltaPosition.magnitude > dragMinDis)
                {
                    for (int i = 0; i < cleanfaucetinfo.Germ.Length; i++)
                    {
                        // Resumes animators that OnEndDrag paused by setting their speed to 0.
                        if (cleanfaucetinfo.Germ[i].GetComponent<Animator>().speed == 0)
                        {
                            cleanfaucetinfo.Germ[i].GetComponent<Animator>().speed = 1;
                        }
                        cleanfaucetinfo.Germ[i].GetComponent<Animator>().Play("dong");
                    }
                    AddFoam(point);
                    if (!EffectSound.IsPlaying(SoundName.taskshuamatong_shuamatong))
                    {
                        EffectSound.PlaySound(SoundName.taskshuamatong_shuamatong, false);
                    }
                }
            }
        }
    }

    //上面是拖动物体的代码下面是判断
    private void OnEndDrag(GameObject obj, UnityEngine.EventSystems.PointerEventData data, GameObject interObj)
    {
        // Coverage is checked on every release, before the check on which object was dragged.
        if (isEnoughPaoMo())
        {
            cleanfaucetinfo.Goods[1].GetComponent<EventInterface>().SetDragHandler(null, null, null);
            Debug.Log("泡沫够了+节点结束");
            isSuccess = true;
        }
        for (int i = 0; i < cleanfaucetinfo.Germ.Length; i++)
        {
            cleanfaucetinfo.Germ[i].GetComponent<Animator>().speed = 0;
        }


        if (obj.transform == cleanfaucetinfo.Goods[1])
        {
            Utility.SetLayer(obj.gameObject, LayerInfo.InteractLayer, true);
            EffectSound.StopSound(SoundName.taskshuamatong_shuamatong);
            obj.transform.position = oldPosition;
            // The scale is reset to a fixed 10 rather than to a value read at drag start.
            obj.transform.localScale = oldScale;
        }
    }
}
