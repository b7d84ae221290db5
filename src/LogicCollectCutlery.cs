/*
 * Runs the cutlery-collecting step: items from ScrubCutleryTaskInfo.cutleryArr are dragged with
 * the pointer and, when released over the UI3d layer, tweened onto their slot on the tray; the
 * step counts as done once every registered item has been placed. Awake wires the begin, drag and
 * end callbacks and builds cutleryList; begin-drag selects the item and shows it through the top
 * camera, drag follows raycasts on the drag layer, and end-drag either builds a placement tree or
 * puts the item back. All three callbacks share moveBTree and act only while it reports Success,
 * so input is ignored whenever it is in any other state. Update ticks both trees and a looping
 * cue, and curtleryStateForFly marks which placed item is the latest of its kind.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CHUTI;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine.EventSystems;

/*  餐具清理
 *  注意：镜头的移动是相机深度和篮子的独特位置决定，预制素材设计的非常好，尽量不要改动。镜头的拉近拉远，上下移动 
 *  描述：1.可拖动的餐具必须保证能将所有亮紫色框内的餐具放到圆盘的亮紫色区域
 *       2.拖动的餐具：餐具相对鼠标的位置是保持开始移动的相对位置，餐具的正面方向朝向镜头；
 *                     餐具（盘子、碗）的父级为UI射线投射到的那个物体（圆盘或者碗），而餐具（盘子、碗）；
 *                     餐具（勺子、筷子）的父级为圆盘（圆盘在托盘上，所以坐标和缩放会改变，所以需要重新计算和设置）
 */
public class LogicCollectCutlery : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it refers to the live instance only between those
    /// two calls.
    /// </summary>
    public static LogicCollectCutlery Instance = null;
    [HideInInspector]
    public bool handleSuccess = false;//是否已经还原

    /// <summary>
    /// Cached from ScrubCutleryTaskInfo.Instance in Awake; every slot transform, height and the
    /// plate root come from here.
    /// </summary>
    ScrubCutleryTaskInfo scrubInfo;
    /// <summary>
    /// The item picked in OnBeginDragCutlery; the drag and end handlers use this field instead of
    /// their obj argument, and the end-of-move callback sets it back to null.
    /// </summary>
    CutleryInterface dragCutlery;

    /// <summary>
    /// These four counters hold the slot or stack level the next item of each type goes to;
    /// end-drag stores the value in the item's idx and then increments it, so after placing three
    /// PanZi items panZiIdx is 3 and the last one has idx 2.
    /// </summary>
    int kuaiZiIdx = 0;
    int panZiIdx = 0;
    int shaoZiIdx = 0;
    int wanIdx = 0;

    /// <summary>
    /// current_timer only ever grows, so once it passes huxitimer (3 seconds) the cue in Update
    /// depends only on the plate's child count.
    /// </summary>
    float current_timer = 0;
    float huxitimer = 3f;

    /// <summary>
    /// Items not yet placed; an item leaves the list only when its placement tween completes, and
    /// an empty list ends the step.
    /// </summary>
    List<CutleryInterface> cutleryList = new List<CutleryInterface>();
    List<string> soundPlayList = new List<string>();
    /// <summary>
    /// World position at drag start, used to put the item back when it is released outside the UI3d
    /// layer.
    /// </summary>
    Vector3 oldCutleryPos = Vector3.zero;
    Animator charAnimator;

    /// <summary>
    /// hintBTree plays the character's DianTou reaction; moveBTree is replaced by a new placement
    /// tree on each successful drop.
    /// </summary>
    MyBehaviorTree hintBTree;
    MyBehaviorTree moveBTree;

    /// <summary>
    /// Builds the hint tree as a two-step sequence and a placeholder move tree whose single action
    /// has no update handler.
    /// </summary>
    protected void InitBTree()
    {
        hintBTree = new MyBehaviorTree();
        SequenceNode seqNode = new SequenceNode(hintBTree);
        // First step starts the DianTou clip from time 0 on every layer and raises toDaiJiZhaYan;
        // its reset handler lowers the flag again.
        ActionNode actNode = new ActionNode(hintBTree, null);
        actNode.SetStartHandler((ActionNode node, object args) =>
        {
            charAnimator.Play(DaTouErZiAnim.DianTou, -1, 0);
            charAnimator.SetBool("toDaiJiZhaYan", true);
        }
                            , null);
        actNode.SetResetHandler((ActionNode node, object args) =>
        {
            charAnimator.SetBool("toDaiJiZhaYan", false);
        }
                                , null);
        seqNode.AddNode(actNode);

        // Second step keeps reporting Running while the base layer is still in the DianTou state,
        // so the sequence finishes only after the clip has left that state.
        ActionNode actNode2 = new ActionNode(hintBTree
                                             , (ActionNode node, object args) =>
                                             {
                                                 var info = charAnimator.GetCurrentAnimatorStateInfo(0);
                                                 string sName = DaTouErZiAnim.DianTou;
                                                 if (info.IsName(sName))
                                                 {
                                                     return BTreeState.Running;
                                                 }
                                                 return BTreeState.Success;
                                             }
                                             , null);
        seqNode.AddNode(actNode2);
        hintBTree.SetRootNode(seqNode);
        // Lowering toDaiJiZhaYan on completion as well as on reset leaves the bool false however
        // the tree ends.
        hintBTree.AddCompleteHandler((MyBehaviorTree sender, BTreeState state) =>
        {
            charAnimator.SetBool("toDaiJiZhaYan", false);
        });
        // Starting the tree at Success lets OnDragCutlery's Success check pass on the first hover
        // over the drop area.
        hintBTree.curState = BTreeState.Success;

        moveBTree = new MyBehaviorTree();
        ActionNode moveActNode = new ActionNode(moveBTree, null);
        moveBTree.SetRootNode(moveActNode);
    }
    private void Awake()
    {
        Instance = this;
        scrubInfo = ScrubCutleryTaskInfo.Instance;
        // Registers this component's three drag callbacks on each item's CutleryInterface and
        // collects them into cutleryList; every entry of cutleryArr must carry that component.
        foreach (var cutlery in ScrubCutleryTaskInfo.Instance.cutleryArr)
        {
            var logiCutlery = cutlery.GetComponent<CutleryInterface>();
            logiCutlery.SetDragHandler(OnBeginDragCutlery, OnDragCutlery, OnEndDragCutlery);
            cutleryList.Add(logiCutlery);
        }

        // The character's Animator is looked up among its children; the hint tree steps depend on
        // it.
        charAnimator = scrubInfo.characterInfo.charTran.gameObject.GetComponentInChildren<Animator>();

        InitBTree();

        // The top camera starts disabled and is switched on only while an item is dragged; copying
        // the main camera's pose, field of view and clip planes makes the dragged item line up
        // with what the main camera shows.
        topCamer = scrubInfo.transform.Find("TopCamera").GetComponent<Camera>();
        topCamer.enabled = false;
        topCamer.transform.position = Camera.main.transform.position;
        topCamer.transform.rotation = Camera.main.transform.rotation;
        // Local scale is computed from the main camera's lossy scale through
        // ScaleAction.GetLocalEndScale.
        topCamer.transform.localScale = ScaleAction.GetLocalEndScale(topCamer.transform, Camera.main.transform.lossyScale);
        topCamer.orthographic = false; //非正交（透视），默认为正交（平行）
        topCamer.fieldOfView = Camera.main.fieldOfView;
        topCamer.nearClipPlane = Camera.main.nearClipPlane;
        topCamer.farClipPlane = Camera.main.farClipPlane;
    }
    /// <summary>
    /// 将初始化放到Start中执行，Awake执行顺序优于Start，避免一些初始化被修改
    /// </summary>
    private void Start()
    {
        // Limits pointer hits on the main camera to the clear-up and interact layers, the layers
        // the cutlery sits on before being dragged.
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.ClearUpLayerMask | (int)LayerInfo.InteractLayerMask);//拖动层即可触发的层
    }
    private void OnDestroy()
    {
        // Calls SetDragHandler on every item in cutleryArr again with this instance's callbacks.
        var cutleryList = scrubInfo.platePanZiTran.GetComponentsInChildren<CutleryInterface>();
        foreach (var cutlery in ScrubCutleryTaskInfo.Instance.cutleryArr)
        {
            var logiCutlery = cutlery.GetComponent<CutleryInterface>();
            logiCutlery.SetDragHandler(OnBeginDragCutlery, OnDragCutlery, OnEndDragCutlery);
        }

        // Keys are copied to an array first so the loop writes to the dictionary without
        // enumerating it at the same time; every flag ends up false.
        var arr = new Transform[curtleryStateForFly.Count];
        curtleryStateForFly.Keys.CopyTo(arr, 0);
        for (int i = 0; i < arr.Length; i++)
        {
            curtleryStateForFly[arr[i]] = false;
        }

        // Resets the touch mask to NullMask and clears the singleton reference.
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);//拖动层即可触发的层
        Instance = null;
    }

    private void Update()
    {
        #region 定时执行叮叮当声音 
        // While the plate holds exactly five children and 3 seconds have passed, Animator of
        // cutleryArr[1] is enabled and told to play Start each frame; in every other frame it is
        // disabled, which freezes that item's animation.
        current_timer += Time.deltaTime;
        if (GetFirstDrag()&& current_timer >= huxitimer)
        {
            scrubInfo.cutleryArr[1].GetComponent<Animator>().enabled = true;
            scrubInfo.cutleryArr[1].GetComponent<Animator>().Play("Start");
        }
        else
        {
            scrubInfo.cutleryArr[1].GetComponent<Animator>().enabled = false;
        }
        #endregion

        // Both trees are ticked only until the step is finished; the success check runs after the
        // ticks so the frame that empties the list still updates them.
        if (!handleSuccess)
        {
            hintBTree.Update();
            moveBTree.Update();
            if (cutleryList.Count == 0)
            {
                handleSuccess = true;
            }
        }
    }   

    /// <summary>
    /// 判断餐具是否放好
    /// </summary>
    /// <returns></returns>
    private bool GetFirstDrag()
    {
        if (scrubInfo.plateTran.childCount == 5)
        {
            return true;
        }
        else   
        {
            return false;
        }
    }
       
    /// <summary>
    /// Changes the layer of direct children only, skipping any child named Foams, so that child
    /// keeps its layer while the rest switch between the top-camera and clear-up layers.
    /// </summary>
    private void SetCutleryLayer(GameObject obj, int layer)
    {
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            GameObject child = obj.transform.GetChild(i).gameObject;
            if (child.name != "Foams")
            {
                Utility.SetLayer(child, layer);
            }
        }
    }

    /// <summary>
    /// Does nothing while moveBTree is not in Success; otherwise the item's fly flag is cleared
    /// even if it is not in cutleryList.
    /// </summary>
    public void OnBeginDragCutlery(GameObject obj, PointerEventData data, GameObject interObj)
    {
        if (moveBTree.curState == BTreeState.Success)
        {
            curtleryStateForFly[obj.transform] = false;
            CutleryInterface dragCutlery = obj.GetComponent<CutleryInterface>();
            // Only unplaced items can be picked up; an item already removed after placement is
            // ignored here, and the field keeps its previous value.
            if (cutleryList.Contains(dragCutlery))
            {
                this.dragCutlery = dragCutlery;
                oldCutleryPos = this.dragCutlery.transform.position;
                topCamer.enabled = true;

                // Moving the item onto TopCameraLayer and enabling the top camera makes the drag
                // visible through that camera; OnMoveEndFun undoes both.
                SetCutleryLayer(this.dragCutlery.gameObject, LayerInfo.TopCameraLayer);
                // Plays the pick-up sound matching the item's type and appends its name to
                // soundPlayList; an unknown type plays nothing.
                if (this.dragCutlery.cutleryType == CutleryType.PanZi)
                {
                    EffectSound.PlaySound(SoundName.taskscrub_cj_panzi);
                    soundPlayList.Add(SoundName.taskscrub_cj_panzi);
                }
                else if (this.dragCutlery.cutleryType == CutleryType.Wan)
                {
                    EffectSound.PlaySound(SoundName.taskscrub_cj_wan);
                    soundPlayList.Add(SoundName.taskscrub_cj_wan);
                }
                else if (this.dragCutlery.cutleryType == CutleryType.KuaiZi)
                {
                    EffectSound.PlaySound(SoundName.taskscrub_cj_kuaizi);
                    soundPlayList.Add(SoundName.taskscrub_cj_kuaizi);
                }
                else if (this.dragCutlery.cutleryType == CutleryType.ShaoZi)
                {
                    EffectSound.PlaySound(SoundName.taskscrub_cj_shaozi);
                    soundPlayList.Add(SoundName.taskscrub_cj_shaozi);
                }
                else
                {
                }
            }
        }
    }
    /// <summary>
    /// 当前餐具的拖动效果主要是靠顶层相机产生的投影摄像机来实现（绘制餐具正面的贴图），主相机平行于餐具方向，投影摄像机看起来是不能旋转的（主相机是斜着的）
    /// 可能是1.1版本 Unity的问题，所以子相机层级原因主相机旋转后而投影摄像机跟着旋转，
    /// 这样的结果会导致拖动的时候相机看不到深度（近大远小不能体现，但是通过餐具的实际大小来看其实是这样的）  
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="data"></param>
    /// <param name="interObj"></param>
    public void OnDragCutlery(GameObject obj, PointerEventData data,
                              GameObject interObj)
    {
        // Works on the stored dragCutlery, not obj; if the drag began on a non-listed item,
        // Contains fails and the pointer is ignored.
        if (moveBTree.curState == BTreeState.Success)
        {
            if (cutleryList.Contains(dragCutlery))
            {
                Ray ray = Camera.main.ScreenPointToRay(data.position);
                RaycastHit rayHit;
                // The item jumps to the hit point on the drag layer; if the ray misses, it stays
                // where it was in the last frame.
                if (Physics.Raycast(ray, out rayHit, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask))
                {
                    dragCutlery.transform.position = rayHit.point;
                }
                // Hovering over the UI3d drop area while the hint tree is idle resets it, which
                // starts the character's DianTou reaction again.
                if (hintBTree.curState == BTreeState.Success
                    && Physics.Raycast(ray, out rayHit, Camera.main.farClipPlane, (int)LayerInfo.UI3dLayerMask))
                {
                    hintBTree.Reset();
                }
            }
        }
    }

    /// <summary>
    /// Builds a tree that runs three actions in parallel for the same duration: moving along
    /// posArr, turning to face forward, and scaling from scaleArr[0] to scaleArr[1].
    /// </summary>
    private MyBehaviorTree CreateMoveBTree(CutleryInterface dragCutlery, Vector3[] posArr, Vector3 forward,
                                           Vector3[] scaleArr, float time)
    {
        MyBehaviorTree bTree = new MyBehaviorTree();
        ParallelAndNode parNode = new ParallelAndNode(bTree);
        MoveAction moveAct = new MoveAction(bTree, dragCutlery.transform, posArr, time);
        parNode.AddNode(moveAct);
        ForwardAction foAct = new ForwardAction(bTree, dragCutlery.transform, forward, time);
        foAct.SetStartHandler((ActionNode node, object args) =>
        {
        });
        parNode.AddNode(foAct);
        ScaleAction scAct = new ScaleAction(bTree, dragCutlery.transform, scaleArr[0], scaleArr[1], time);
        parNode.AddNode(scAct);
        bTree.SetRootNode(parNode);
        return bTree;
    }
    /// <summary>
    /// On release over the UI3d layer the item is parented to the hit collider and tweened for 0.5
    /// seconds to its type's slot; otherwise it goes back to its start position with no tween.
    /// </summary>
    public void OnEndDragCutlery(GameObject obj, PointerEventData data,
                                 GameObject interObj)
    {
        if (moveBTree.curState == BTreeState.Success)
        {
            if (cutleryList.Contains(dragCutlery))
            {
                // Shared cleanup: on success the item leaves cutleryList; in both cases its layer
                // is restored to ClearUpLayer, the drag state is cleared and the top camera is
                // hidden.
                Action<bool> OnMoveEndFun = (ok) =>
            {
                if (ok)
                {

                    cutleryList.Remove(dragCutlery);
                }

                SetCutleryLayer(dragCutlery.gameObject, LayerInfo.ClearUpLayer);

                dragCutlery = null;
                oldCutleryPos = Vector3.zero;
                topCamer.enabled = false;
            };
                bool isDrop = false;
                Ray ray = Camera.main.ScreenPointToRay(data.position);
                RaycastHit rayHit;
                //只有投影到UI3d层才算落入
                if (Physics.Raycast(ray, out rayHit, Camera.main.farClipPlane, (int)LayerInfo.UI3dLayerMask))
                {
                    // Only the UI3d layer counts as a drop; the hit point becomes the start of the
                    // tween path.
                    dragCutlery.transform.position = rayHit.point;
                    isDrop = true;
                }
                if (isDrop)
                {
                    float time = 0.5f;
                    if (dragCutlery.cutleryType == CutleryType.PanZi)
                    {
                        EffectSound.PlaySound(SoundName.taskscrub_pz);
                        dragCutlery.transform.SetParent(rayHit.collider.transform);
                        // Stacks plates by offsetting local z with the count already placed, then
                        // converts to world space through the slot's parent; with panZiIdx 2 and
                        // platePanZiHeight 0.1 the target sits 0.2 above the slot along z.
                        Vector3 endPos = new Vector3(scrubInfo.platePanZiTran.localPosition.x,
                                                     scrubInfo.platePanZiTran.localPosition.y,
                                                     scrubInfo.platePanZiTran.localPosition.z +
                                                     panZiIdx * scrubInfo.platePanZiHeight);
                        endPos = scrubInfo.platePanZiTran.parent.TransformPoint(endPos);
                        var posArr = new Vector3[]
                    {
                        dragCutlery.transform.position,
                        endPos, endPos
                    };
                        // The middle waypoint keeps the target's x and z but sits halfway between
                        // the start and end heights; starting at y 2 toward y 0 gives a middle y
                        // of 1.
                        posArr[1].y = posArr[1].y + (posArr[0].y - posArr[1].y) / 2;
                        // The item ends with the slot's forward direction and local scale, which
                        // matters because the new parent can have a different scale.
                        moveBTree = CreateMoveBTree(dragCutlery, posArr, scrubInfo.platePanZiTran.forward,
                                                    new Vector3[]
                        {
                         dragCutlery.transform.localScale,
                         scrubInfo.platePanZiTran.localScale
                        }
                                                    ,
                                                    time);
                        // After the tween, only the PanZi whose idx equals panZiIdx - 1 is flagged
                        // true and every other PanZi under plateTran is reset to false; the
                        // counter was already incremented below, so this is the plate just placed.
                        moveBTree.AddCompleteHandler((bTree, state) =>
                    {
                        OnMoveEndFun(true);
                        var arr = scrubInfo.plateTran.GetComponentsInChildren<CutleryInterface>();
                        foreach (var cutlery in arr)
                        {
                            if (cutlery.cutleryType == CutleryType.PanZi)
                            {
                                curtleryStateForFly[cutlery.transform] = false;
                                if (cutlery.idx == (panZiIdx - 1))
                                {
                                    curtleryStateForFly[cutlery.transform] = true;
                                }
                            }
                        }
                    }
                                                   );
                        // The idx and counter are written when the drop is accepted, before the
                        // tween runs, which the completion handler relies on.
                        dragCutlery.idx = panZiIdx;
                        panZiIdx++;
                    }
                    else if (dragCutlery.cutleryType == CutleryType.Wan)
                    {
                        EffectSound.PlaySound(SoundName.taskscrub_wan);
                        dragCutlery.transform.SetParent(rayHit.collider.transform);
                        // Bowls stack the same way as plates, using plateWanTran and
                        // plateWanHeight for the slot and per-level offset.
                        Vector3 endPos = new Vector3(scrubInfo.plateWanTran.localPosition.x,
                                                     scrubInfo.plateWanTran.localPosition.y,
                                                     scrubInfo.plateWanTran.localPosition.z +
                                                     wanIdx * scrubInfo.plateWanHeight);
                        endPos = scrubInfo.plateWanTran.parent.TransformPoint(endPos);
                        var posArr = new Vector3[]
                    {
                        dragCutlery.transform.position,
                        endPos, endPos
                    };
                        posArr[1].y = posArr[1].y + (posArr[0].y - posArr[1].y) / 2;
                        moveBTree = CreateMoveBTree(dragCutlery, posArr, scrubInfo.plateWanTran.forward,
                                                    new Vector3[]
                        {
                         dragCutlery.transform.localScale,
                         scrubInfo.plateWanTran.localScale
                        }
                                                    ,
                                                    time);
                        // Only the most recently placed Wan, the one whose idx is wanIdx - 1,
                        // keeps its fly flag true.
                        moveBTree.AddCompleteHandler((bTree, state) =>
                    {
                        OnMoveEndFun(true);
                        var arr = scrubInfo.plateTran.GetComponentsInChildren<CutleryInterface>();
                        foreach (var cutlery in arr)
                        {
                            if (cutlery.cutleryType == CutleryType.Wan)
                            {
                                curtleryStateForFly[cutlery.transform] = false;
                                if (cutlery.idx == (wanIdx - 1))
                                {
                                    curtleryStateForFly[cutlery.transform] = true;
                                }
                            }
                        }
                    }
                                                   );
                        dragCutlery.idx = wanIdx;
                        wanIdx++;
                    }
                    else if (dragCutlery.cutleryType == CutleryType.KuaiZi)
                    {
                        EffectSound.PlaySound(SoundName.taskscrub_kz);
                        dragCutlery.transform.SetParent(rayHit.collider.transform);
                        // Each KuaiZi goes to the next transform in plateKuaiZiTranArr, so the
                        // array needs one entry per KuaiZi item.
                        var posArr = new Vector3[]
                    {
                     dragCutlery.transform.position,
                     scrubInfo.plateKuaiZiTranArr[kuaiZiIdx].position,
                     scrubInfo.plateKuaiZiTranArr[kuaiZiIdx].position
                    };
                        posArr[1].y = posArr[1].y + (posArr[0].y - posArr[1].y) / 2;
                        moveBTree = CreateMoveBTree(dragCutlery, posArr,
                                                    scrubInfo.plateKuaiZiTranArr[kuaiZiIdx].forward,
                                                    new Vector3[]
                        {
                         dragCutlery.transform.localScale,
                         scrubInfo.plateKuaiZiTranArr[kuaiZiIdx].localScale
                        }
                                                    ,
                                                    time);
                        // Only this item's flag is set; other KuaiZi flags are left as they were.
                        moveBTree.AddCompleteHandler((bTree, state) =>
                    {
                        OnMoveEndFun(true);
                        curtleryStateForFly[obj.transform] = true;
                    });
                        dragCutlery.idx = kuaiZiIdx;
                        kuaiZiIdx++;
                    }
                    else if (dragCutlery.cutleryType == CutleryType.ShaoZi)
                    {
                        EffectSound.PlaySound(SoundName.taskscrub_sz);
                        dragCutlery.transform.SetParent(rayHit.collider.transform);
                        // Every ShaoZi targets the single plateShaoZiTran position; shaoZiIdx only
                        // numbers them.
                        var posArr = new Vector3[]
                    {
                     dragCutlery.transform.position,
                     scrubInfo.plateShaoZiTran.position,
                     scrubInfo.plateShaoZiTran.position
                    };
                        posArr[1].y = posArr[1].y + (posArr[0].y - posArr[1].y) / 2;
                        moveBTree = CreateMoveBTree(dragCutlery, posArr,
                                                    scrubInfo.plateShaoZiTran.forward,
                                                    new Vector3[]
                        {
                         dragCutlery.transform.localScale,
                         scrubInfo.plateShaoZiTran.localScale
                        }
                                                    ,
                                                    time);
                        moveBTree.AddCompleteHandler((bTree, state) =>
                    {
                        OnMoveEndFun(true);
                        curtleryStateForFly[obj.transform] = true;
                    });
                        dragCutlery.idx = shaoZiIdx;
                        shaoZiIdx++;
                    }
                    else
                    {
                    }
                }
                else
                {
                    // A miss restores the start position at once and keeps the item in cutleryList
                    // so it can be dragged again.
                    dragCutlery.transform.position = oldCutleryPos;
                    OnMoveEndFun(false);
                }
            }
        }
    }
    /// <summary>
    /// Found under ScrubCutleryTaskInfo as TopCamera in Awake and enabled only for the duration of
    /// a drag.
    /// </summary>
    private Camera topCamer;
    /// <summary>
    /// Maps item transforms to a flag that end-drag sets true for the latest placed item;
    /// begin-drag and OnDestroy set flags false, and this script never creates the dictionary
    /// itself.
    /// </summary>
    [HideInInspector]
    public Dictionary<Transform,bool> curtleryStateForFly;
}
