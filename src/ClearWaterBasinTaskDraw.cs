/*
 * Lets the player drag the object this component sits on, in a mode picked by the static flags it
 * shares with ClearWaterBasinTask. While isBlow is true the object follows the pointer, and
 * holding it over GoodsTrigger[0] starts timed bursts from Update until a delayed chain hides
 * Goods[0] and clears isBlow. While isBrush is true, each drag step raycasts from the main camera
 * toward Goods[1]'s first child and wipes GoodsTrigger[1]'s SwipeStain at the hit texture
 * coordinate, clearing isBrush once the stain reports handleSuccess. Releasing the drag tweens the
 * object back to ReferencePoint[1] or ReferencePoint[2].
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClearWaterBasinTaskDraw : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    [HideInInspector]
    public ClearWaterBasinTaskInfo instance;

    /// <summary>
    /// Static, so every Draw instance and both task sequences share it; it starts true, and
    /// ClearWaterBasinTask sets it true again at the end of a run.
    /// </summary>
    public static bool isBlow = true;
    Transform currentObject;
    public static bool isBrush = false;
    private Vector3 fixationPos = Vector3.zero;
    private float time;
    private bool isDrag;
    private int index;
    private bool isUpdate;

    void Awake()
    {
        instance = ClearWaterBasinTaskInfo.instance;
        fixationPos = transform.position;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        currentObject = transform;
        if (isBlow)
        {
            this.transform.gameObject.layer = (int)LayerInfo.TaskModelLayer;
            // In isBlow mode the held object takes the brushEluerAnglesEnd pose, and index
            // restarts at 0 so isShootSuccess can fire its bursts again.
            transform.eulerAngles = instance.brushEluerAnglesEnd.eulerAngles;
            isDrag = true;
            index = 0;
        }
        if (isBrush)
        {
            // The Animator is turned off for the drag; OnEndDrag turns it back on only when the
            // drop misses GoodsTrigger[1].
            gameObject.GetComponent<Animator>().enabled = false;
            Transform[] childs = transform.GetComponentsInChildren<Transform>();
            foreach (var item in childs)
            {
                item.gameObject.layer = (int)LayerInfo.TaskModelLayer;
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (isBrush)
        {
            DragFunction();
            Ray highlightRay = Camera.main.ScreenPointToRay(currentObject.position);
            RaycastHit highlightHit;
            float len = instance.Goods[1].GetChild(0).GetComponent<SphereCollider>().bounds.size.y;


            // The ray made from currentObject.position is replaced so it runs from the camera
            // through Goods[1]'s first child, and every hit on ClearUpLayerMask up to farClipPlane
            // is checked.
            highlightRay.origin = Camera.main.transform.position;
            highlightRay.direction = instance.Goods[1].GetChild(0).position - Camera.main.transform.position;

            int mask = (int)LayerInfo.ClearUpLayerMask;
            RaycastHit[] hits = Physics.RaycastAll(highlightRay, Camera.main.farClipPlane, mask);



            if (hits != null && hits.Length > 0)
            {
                for (int i = 0; i < hits.Length; i++)
                {
                    if (hits[i].transform.name == instance.GoodsTrigger[1].transform.name)//脏的那一面
                    {
                        highlightHit = hits[i];

                        // per is the sphere's height as a share of the stain mesh's height, capped
                        // at 1, and the wipe radius is that share of half of texWidth. Example: a
                        // 0.1-high sphere on a 0.4-high mesh gives per 0.25 and value (int)(0.25 *
                        // 128 / 2) = 16.
                        float per = len / highlightHit.collider.transform.GetComponent<MeshCollider>().bounds.size.y;
                        if (per > 1)
                        {
                            per = 1;
                        }
                        SwipeStain ss = highlightHit.collider.transform.GetComponent<SwipeStain>();
                        ss.texWidth = 128;
                        if (ss)
                        {
                            int value = (int)(per * ss.texWidth / 2);
                            ss.WipeDot(highlightHit.textureCoord, value);


                            // Hiding the stain and clearing isBrush is what lets scrubWindow in
                            // ClearWaterBasinTask succeed.
                            if (ss.handleSuccess)
                            {
                                ss.gameObject.SetActive(false);
                                isBrush = false;
                            }
                            // The sound is started only when it is not already playing, so a
                            // continuous drag does not restart it on every event.
                            if (!EffectSound.IsPlaying(SoundName.taskxishouchi_caxishouchi))
                            {
                                EffectSound.PlaySound(SoundName.taskxishouchi_caxishouchi, false);
                            }

                        }
                    }
                }
            }
        }

        if (isBlow)
        {

            DragFunction();
            Ray highlightRay = Camera.main.ScreenPointToRay(eventData.position);
            RaycastHit hit;

            // Only the first hit on InteractLayerMask counts, and only when its collider is named
            // like GoodsTrigger[0]; from then on Update keeps calling isShootSuccess until
            // OnEndDrag clears isUpdate.
            if (Physics.Raycast(highlightRay, out hit, float.PositiveInfinity, (int)LayerInfo.InteractLayerMask)
                && hit.collider.name == instance.GoodsTrigger[0].name)//判断射线碰到的物体是不是选中的物体
            {
                if (!isUpdate)
                {
                    isUpdate = true;
                }
            }
        }
    }

    void Update()
    {
        if (isUpdate)
        {
            isShootSuccess();
        }
    }

    /// <summary>
    /// While dragging, time accumulates and a burst fires each time it passes 0.3 s, after which
    /// time resets to 0. index is raised in the 0.3 s delayed call, not at once, so it lags the
    /// burst it counts. A burst that starts with index at 1 schedules the chain that hides
    /// Goods[2], moves Goods[0] to ReferencePoint[4], deactivates it and clears isBlow; no bursts
    /// fire once index reaches 2.
    /// </summary>
    private void isShootSuccess()
    {
        if (isDrag)
        {
            time += Time.deltaTime;
            if (time > 0.3)
            {
                if (index < 2)
                {
                    instance.Goods[0].transform.Find("E_Renwu_penshuiping").gameObject.SetActive(true);
                    TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskxishouchi_penshui);
                    LeanTween.delayedCall(0.3f, () =>
                    {
                        instance.Goods[0].transform.Find("E_Renwu_penshuiping").gameObject.SetActive(false);

                        index += 1;
                    });
                    if (index == 1)
                    {
                        LeanTween.delayedCall(1f, () =>
                        {
                            instance.Goods[2].gameObject.SetActive(false);
                            Utility.SetLayer(instance.Goods[2].gameObject, (int)(LayerInfo.NullMask), true);
                            LeanTween.move(instance.Goods[0].gameObject, instance.ReferencePoint[4], 0.5f);
                            LeanTween.delayedCall(0.5f, () =>
                            {
                                instance.Goods[0].gameObject.SetActive(false);
                                isBlow = false;
                            });
                        });
                    }
                }
                time = 0;
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Clearing isDrag and isUpdate stops the timed bursts; the object tweens to
        // ReferencePoint[1] in 0.2 s and takes its rest angle when the tween ends.
        if (isBlow)
        {
            LeanTween.move(this.gameObject, instance.ReferencePoint[1], 0.2f);
            LeanTween.delayedCall(0.2f, () =>
            {
                this.transform.gameObject.layer = (int)LayerInfo.TaskModelLayer;
                transform.eulerAngles = instance.brushEluerAnglesStart.eulerAngles;
            });
            isDrag = false;
            isUpdate = false;
        }
        if (isBrush)
        {
            // A null pointerEnter counts as a miss, so the object returns to ReferencePoint[2]
            // unless the pointer is over GoodsTrigger[1] when it is released.
            if (eventData.pointerEnter == null || eventData.pointerEnter.name != instance.GoodsTrigger[1].name)
            {
                LeanTween.move(this.gameObject, instance.ReferencePoint[2], 0.2f);
                LeanTween.delayedCall(0.2f, () =>
                {
                    this.transform.gameObject.layer = (int)LayerInfo.TaskModelLayer;
                });
                gameObject.GetComponent<Animator>().enabled = true;
            }
        }
    }

    /// <summary>
    /// The object's current screen depth from WorldToScreenPoint is reused, so ScreenToWorldPoint
    /// puts it under Input.mousePosition on the same depth plane; the event's own pointer position
    /// is not used here.
    /// </summary>
    private void DragFunction()
    {

        Vector3 objScreenPos = Camera.main.WorldToScreenPoint(currentObject.position);
        Vector3 newScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, objScreenPos.z);

        Vector3 newWorldPos = Camera.main.ScreenToWorldPoint(newScreenPos);

        currentObject.position = newWorldPos;
    }

}
