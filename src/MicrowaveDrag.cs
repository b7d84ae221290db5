/*
 * Lets the player drag food pieces in the microwave task and, depending on two static mode flags,
 * drop them onto tray slots or into the microwave. A drag starts only on a simple touch while the
 * shared MicrowaveTaskInfo.isclick flag is clear; it then sets isclick and current_obj, and only
 * the object held in current_obj follows the pointer or handles the drop. In dish mode a hit on a
 * slot parents the food under the tray and counts it in goodsIndex. In microwave mode a drop on
 * the oven swaps in the matching inside model, slides the tray in and arms the oven button, whose
 * press runs a timed cook, burn and reopen sequence that advances microwaveGoodsIndex.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 拖拽脚本
/// </summary>
public class MicrowaveDrag : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    /// <summary>
    /// 微波炉任务
    /// </summary>
    private MicrowaveTaskInfo microwaveinfo;
    /// <summary>
    /// Set in both OnEnable and Start, and the last one run wins: OnEnable runs first, then Start
    /// sets it again to the local position.
    /// </summary>
    private Vector3 oldPosition = Vector3.zero;
    /// <summary>
    /// Static handle to the most recently awakened drag component; with several food pieces, each
    /// Awake overwrites it.
    /// </summary>
    public static MicrowaveDrag instance;

    /// <summary>
    /// Selects microwave-drop handling in OnBeginDrag and OnEndDrag. Being static, it applies to
    /// every food piece at once.
    /// </summary>
    public static bool DragMicowave = false;
    /// <summary>
    /// Selects tray-slot handling in OnEndDrag and is on by default. Both blocks test the same
    /// current_obj, so with both flags set a single drop would go through both.
    /// </summary>
    public static bool DragDish = true;

    public bool isClick = false;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Cached once, so MicrowaveTaskInfo.Instance must already be set when this Start runs;
        // every drag handler dereferences it.
        microwaveinfo = MicrowaveTaskInfo.Instance;
        oldPosition = transform.localPosition;
    }

    private void OnEnable()
    {
        // Records the resting local position each time the piece is re-enabled, so a missed drop
        // snaps back to it.
        oldPosition = transform.localPosition;
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Ignores presses that did not begin over any object the event system could hit.
        if (eventData.pointerEnter == null)
            return;
        // isclick works as a shared lock: while one piece is held, no other piece can start a drag
        // until the drop or the oven press clears it.
        if (Utility.IsSimpleTouch() && !microwaveinfo.isclick)
        {
            //开微波炉声音
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskweibolu_dianshiwu);
            if (DragMicowave)
            {
                // 开微波炉门动画
                microwaveinfo.weibolu.GetComponent<Animator>().Play("weibolu@opendoor");
            }

            //放大,选中效果
            Utility.SetLayer(this.gameObject, 25);

            // OnDrag and OnEndDrag check only this field. It is not cleared after a drop, so it
            // keeps pointing at the last piece picked up.
            microwaveinfo.current_obj = this.gameObject;
            microwaveinfo.isclick = true;
        }
    }

    /// <summary>
    /// 拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {
        if (this.gameObject == microwaveinfo.current_obj)
        {
            // Projects the pointer onto the interact-task layers; when the ray hits nothing, the
            // piece stays where it was instead of jumping.
            Ray ray = Camera.main.ScreenPointToRay(eventData.position);
            RaycastHit hit;
            if (Physics.Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, LayerInfo.InteractTaskLayerMask))
            { //跟随射线碰撞点移动
                transform.position = hit.point;
            }
        }
    }

    /// <summary>
    /// 拖拽结束
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (DragDish && this.gameObject == microwaveinfo.current_obj)
        {
            Ray ray = Camera.main.ScreenPointToRay(eventData.position);
            RaycastHit hit;
            // The drop test uses the clean-up mask rather than the drag mask, so the slot
            // colliders must sit on those layers to be hit.
            if (Physics.Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, LayerInfo.ClearUpLayerMask)
                && (hit.collider.name == "0" || hit.collider.name == "1" || hit.collider.name == "2" || hit.collider.name == "3"))
            {
                //表示放在空白菜盘子上面
                switch (hit.collider.name) //x放置食材位置
                {
                    // Slot colliders are named "0" to "3"; a drop on any other name is treated
                    // as a miss.
                    case "0":
                        SetGoodsOnTuoPan(hit.collider.transform, 0);//0
                        break;
                    case "1":
                        SetGoodsOnTuoPan(hit.collider.transform, 1);//1
                        break;
                    case "2":
                        SetGoodsOnTuoPan(hit.collider.transform, 2);//2
                        break;
                    case "3":
                        SetGoodsOnTuoPan(hit.collider.transform, 3);//3
                        break;
                }

                //把食物放到托盘下面
                this.transform.SetParent(microwaveinfo.TuoPan);
                //还原层次
                Utility.SetLayer(this.gameObject, 0);
                //关闭食物所在空盘子的碰撞器 防止被重复点击
                hit.collider.GetComponent<BoxCollider>().enabled = false;
                //食物放置完成后增加一次
                microwaveinfo.goodsIndex++;

            }
            else
            {
                //还原层次 缩小
                Utility.SetLayer(this.gameObject, 11);
                // Layer 11 and the saved local position undo the drag. The position is relative to
                // the piece's current parent, which a miss leaves unchanged.
                transform.localPosition = oldPosition;
            }
            // Released on both hit and miss, so another piece can be picked up straight away.
            microwaveinfo.isclick = false;
            //音效
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskweibolu_fangshiwu);
        }


        if (DragMicowave && this.gameObject == microwaveinfo.current_obj)
        {
            Ray ray = Camera.main.ScreenPointToRay(eventData.position);
            RaycastHit hit;

            // Any hit on the clean-up mask starts the tray move and button setup below, even off
            // the oven. Only the food swap and the door close need a collider whose parent is
            // named weibolu.
            if (Physics.Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, LayerInfo.ClearUpLayerMask))
            {
                //判断是否是微波炉
                if (hit.collider.transform.parent.name == "weibolu")
                {
                    for (int i = 0; i < microwaveinfo.weibolu_shiwu.childCount; i++)
                    {
                        // Inside models are matched to the dragged piece by GameObject name, so
                        // the names must agree for the swap to happen.
                        if (microwaveinfo.weibolu_shiwu.GetChild(i).name == this.gameObject.name)
                        {
                            this.gameObject.SetActive(false);

                            microwaveinfo.weibolu_shiwu.GetChild(i).gameObject.SetActive(true);

                        }
                    }
                    //放进去关微波炉门音效
                    microwaveinfo.weibolu.GetComponent<Animator>().Play("weibolu@closedoor");
                    TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskweibolu_closedoor);
                }

                //开始移动物品托盘
                //微波炉托盘
                LeanTween.move(microwaveinfo.TuoPan.gameObject, microwaveinfo.TuoPan_micowave[0].transform.position, 1f);

                //微波炉按钮
                LeanTween.delayedCall(0.8f, () =>
                {
                    // Fires at 0.8 s, just before the 1 s tray move ends. It limits touch to the
                    // interact-task layers and wires the oven button to OnMicowaveButtonClick.
                    Utility.SetTouchMask(Camera.main, LayerInfo.InteractTaskLayerMask);
                    microwaveinfo.weibolu_button.gameObject.GetComponent<EventInterface>().SetClickHandler(OnMicowaveButtonClick);
                });

                //延时播放微波炉按钮呼吸动画
                LeanTween.delayedCall(2f, () =>
                {
                    // The breathing loop starts at 2 s only if the close-door state is still
                    // playing, so an oven already set working by a press is left alone.
                    if (microwaveinfo.weibolu.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("weibolu@closedoor"))
                    {
                        microwaveinfo.weibolu.GetComponent<Animator>().Play("weibolu@anniuhuxi");
                    }
                });

            }
            else//还原
            {
                // On a miss the piece snaps back and the lock is released. On a hit isclick stays
                // set until the oven button is pressed.
                this.transform.localPosition = oldPosition;
                microwaveinfo.isclick = false;
            }
            //还原层次
            Utility.SetLayer(this.gameObject, 11);
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskweibolu_fangshiwu);
        }

    }

    /// <summary>
    /// 定位菜
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="index"></param>
    void SetGoodsOnTuoPan(Transform trans, int index)
    {
        //定位菜
        this.transform.position = trans.parent.GetChild(index).Find(this.gameObject.name).transform.position;
        // Copies position, rotation and scale from a marker named like this piece. For example, a
        // drop on slot "2" reads trans.parent.GetChild(2).Find(name), so each slot group needs one
        // marker per food name, in slot order.
        this.transform.eulerAngles = trans.parent.GetChild(index).Find(this.gameObject.name).transform.eulerAngles;
        this.transform.localScale = trans.parent.GetChild(index).Find(this.gameObject.name).transform.localScale;

    }

    /// <summary>
    /// 打开微波炉
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="data"></param>
    /// <param name="interObj"></param>
    void OnMicowaveButtonClick(GameObject obj, PointerEventData data, GameObject interObj)
    {
        // normalizedTime reaches 1 once the current state has played through. A press before that
        // does nothing and leaves the handler attached for a later press.
        Animator anima = microwaveinfo.weibolu.GetComponent<Animator>();

        //开关关闭状态下才能点击
        if (anima.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
        {
            anima.Play("weibolu@working");
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskweibolu_button);
            microwaveinfo.SetMicrowaveHightLight();
            // Detaching the handler makes the press one-shot until the next drop into the oven
            // arms it again.
            microwaveinfo.weibolu_button.gameObject.GetComponent<EventInterface>().SetClickHandler(null);
            //放微波炉声音
            TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskweibolu_work);
            //延时按声音及状态
            LeanTween.delayedCall(6.5f, () =>
            {
                //爆炸声音
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskweibolu_baozha);
                //把所有菜换成黑炭
                for (int i = 0; i < microwaveinfo.weibolu_shiwu.childCount; i++)
                {
                    // weibolu_shiwuBoom is indexed in parallel, so its child i must be the burnt
                    // form of weibolu_shiwu child i; only pieces shown inside the oven are
                    // swapped.
                    if (microwaveinfo.weibolu_shiwu.GetChild(i).gameObject.activeSelf)
                    {
                        microwaveinfo.weibolu_shiwu.GetChild(i).gameObject.SetActive(false);

                        microwaveinfo.weibolu_shiwuBoom.GetChild(i).gameObject.SetActive(true);
                    }
                }
                // Passes the name of the piece whose drop armed this handler.
                microwaveinfo.ChangeMicowaveMateria(this.gameObject.name);
            });

            //延时9.5秒结束加热并开门
            LeanTween.delayedCall(9.5f, () =>
            {
                //结束加热声音
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskweibolu_stop);
                // Timeline from the press: burn at 6.5 s, door opens at 9.5 s. Then, for rounds
                // still to come, the tray moves out at 14.5 s, materials reset at 15.5 s and the
                // camera returns at 16.5 s.
                TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskweibolu_juqing09);
                microwaveinfo.weibolu.GetComponent<Animator>().Play("weibolu@opendoor");

                // microwaveGoodsIndex counts finished rounds. For values 0 to 2 the tray comes
                // back out and the count rises only as the camera returns; at 3 or more it rises
                // at once, with no tray or camera move.
                if (microwaveinfo.microwaveGoodsIndex < 3)
                {
                    //5秒后开始移动托盘
                    LeanTween.delayedCall(5f, () =>
                    {
                        //微波炉托盘
                        LeanTween.move(microwaveinfo.TuoPan.gameObject, microwaveinfo.TuoPan_micowave[1].transform.position, 1f);
                        //放大展示
                        Transform ctTransform = GameObject.Find("Camera-All/CameraC2").transform;
                        // CameraC2 and CameraC1 are looked up by path, so both must exist as
                        // active objects under Camera-All when these callbacks fire.
                        LeanTween.move(Camera.main.gameObject, ctTransform, 1);
                        LeanTween.rotate(Camera.main.gameObject, ctTransform.rotation.eulerAngles, 1);
                        TaskMethod.GetInstance().Z_AudioSourcePlay(SoundName.taskweibolu_juqing10);
                        //托盘到位
                        LeanTween.delayedCall(1f, () =>
                        {
                            microwaveinfo.ResetMateral();       
                                                          
                        });


                        //飞1秒 还原摄像机
                        LeanTween.delayedCall(2f, () =>
                        {
                            LeanTween.move(Camera.main.gameObject, GameObject.Find("Camera-All/CameraC1").transform, 1);
                            LeanTween.rotate(Camera.main.gameObject, GameObject.Find("Camera-All/CameraC1").transform.rotation.eulerAngles, 1);
                            microwaveinfo.microwaveGoodsIndex++; //等镜头飞回来才加
                            // Returns touch to the general interact mask, replacing the task-only
                            // mask set when the oven button was armed.
                            Utility.SetTouchMask(Camera.main, LayerInfo.InteractLayerMask);
                        });


                    });
                }
                else
                {
                    microwaveinfo.microwaveGoodsIndex++;
                }
            });
            // Clears the drag lock right after a counted press while the timed steps are still
            // pending, so pieces can be picked up during cooking.
            microwaveinfo.isclick = false;
        }
    }
}
