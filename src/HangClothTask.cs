/*
 * Defines the action nodes that run the interactive part of the task. `CheckHangClothAction` takes
 * the cloths of `clothTran2TypeInfoDict` one at a time and runs a `FlodClothAction` beside a
 * `DogLogicAction` for each. `FlodClothAction` builds its own sequence: it poses the cloth, lets
 * the player drag a matching hanger onto it (`HangMatchAction`), plays the fold and spin, waits
 * for a wardrobe click, lets the player drag the cloth to a shelf (`PlaceClothAction`), then waits
 * for the door to close. `HangMatchAction` writes the "Matched" and "DragHanger" blackboard flags
 * that `DogLogicAction` watches to re-route the dog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

public partial class HangClothTask {
    /// <summary>
    /// Counts drops onto either place target across all `PlaceClothAction` instances; the trees
    /// file resets it when it builds the normal task sequence.
    /// </summary>
    private static int DropUIIndex = 0;

    #region class HangMatchAction

    /// <summary>
    /// Drag-and-drop step where the player pulls a hanger out of a UI button and drops it on the
    /// current cloth. The node stays `Running` until `EndDrag` attaches the hanger.
    /// </summary>
    class HangMatchAction : ActionNode {
        /// <summary>
        /// True while the dragged hanger is free; `EndDrag` sets it false once the hanger is
        /// attached, which stops further drag frames from moving it, and `OnEndDrag` sets it back
        /// to true.
        /// </summary>
        bool isGoOn = true;
        Transform clothTran;
        Transform foldClothPosInfo;
        HangClothTaskInfo clothTaskInfo;
        Transform hangerTran;
        /// <summary>
        /// World position of the dragged button, recorded at drag start and restored to the hanger
        /// before it is destroyed on a miss.
        /// </summary>
        Vector3 oldDragTranPos;
        /// <summary>
        /// Set to the cloth's "Hanger" anchor on the first hit and never cleared, so later drags
        /// cannot attach a second hanger.
        /// </summary>
        Transform targetTran;
        bool success;

        public HangMatchAction(MyBehaviorTree behaviorTree, HangClothTaskInfo clothTaskInfo, Transform clothTran, Transform foldClothPosInfo) : base(behaviorTree) {
            this.clothTran = clothTran;
            this.foldClothPosInfo = foldClothPosInfo;
            this.clothTaskInfo = clothTaskInfo;
        }
        /// <summary>
        /// Syncs the top camera, limits touches to the ClearUp layer, installs the drag handlers on
        /// every hanger button and shows the drag plane; `OnEnd` undoes each of these.
        /// </summary>
        protected override void OnStart() {
            TopCamera.SyncTopCamerInfo(clothTaskInfo.topCamera);
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.ClearUpLayerMask);

            SetDragHandler(OnBeginDrag, OnDrag, OnEndDrag);

            clothTaskInfo.dragPlaneFold.gameObject.SetActive(true);
        }

        /// <summary>
        /// Routing reset through `OnEnd` also removes the handlers and hides the plane when the
        /// tree is reset.
        /// </summary>
        protected override void OnReset() {
            OnEnd();
        }
        protected override void OnEnd() {

            clothTaskInfo.topCamera.enabled = false;
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);

            SetDragHandler(null, null, null);
            clothTaskInfo.dragPlaneFold.gameObject.SetActive(false);
        }

        protected override BTreeState OnUpdate() {
            if (success)
                return BTreeState.Success;
            return BTreeState.Running;
        }


        /// <summary>
        /// Installs the same three handlers on every button of `hangUIInfo.buttonList`; passing
        /// nulls removes them.
        /// </summary>
        private void SetDragHandler(EventInterface.EventHandler beginHandler, EventInterface.EventHandler dragHandler, EventInterface.EventHandler endDragHandler) {
            for (int i = 0; i < clothTaskInfo.hangUIInfo.buttonList.Count; i++) {
                var interfaceObj = clothTaskInfo.hangUIInfo.buttonList[i].GetComponent<EventInterface>();
                interfaceObj.SetDragHandler(beginHandler, dragHandler, endDragHandler);
            }
        }
        void OnBeginDrag(UnityEngine.GameObject obj, PointerEventData data, UnityEngine.GameObject interObj) {


            // Tells `DogLogicAction` that a hanger is being dragged, so it rebuilds the dog's
            // path.
            GetBlackboard().SetData(DogLogicAction.DragHanger, true);

            // `buttonList` and `hangerList` are read as parallel lists: button i spawns a copy of
            // hanger i. A pointer object not found in `buttonList` gives -1 and nothing is
            // spawned.
            int index = clothTaskInfo.hangUIInfo.buttonList.FindIndex(tran => {
                if (tran == obj.transform)
                    return true;
                return false;
            });

            if (index >= 0) {
                var hanger = clothTaskInfo.hangUIInfo.hangerList[index];
                hangerTran = GameObject.Instantiate(hanger);

                var euler = hangerTran.localEulerAngles;
                euler.y += 90f;
                hangerTran.localEulerAngles = euler;

                // Moved to the top camera's layer so the hanger is drawn by that camera while it
                // is dragged.
                Utility.SetLayer(hangerTran.gameObject, LayerInfo.TopCameraLayer);

                oldDragTranPos = obj.transform.position;

                Transform image = clothTaskInfo.hangUIInfo.transform.Find("Canvas/Panel");

                // Slides the hanger panel out while a hanger is held; a miss in `OnEndDrag`
                // bounces it back in.
                clothTaskInfo.hangUIInfo.transform.position = clothTaskInfo.hangUIInfo.endPos3;
                LeanTween.moveLocal(image.gameObject, clothTaskInfo.hangUIInfo.beginPos3, 1.0f);
            }

        }
        /// <summary>
        /// Each drag event moves the hanger to where the pointer ray hits the drag layer. While the
        /// hanger is still free, the event also runs `EndDrag`, so the hanger attaches as soon as
        /// the pointer passes over the cloth, without waiting for release. Any exception raised on
        /// the way, such as from a missing hanger, is caught and logged as a warning.
        /// </summary>
        void OnDrag(UnityEngine.GameObject obj, PointerEventData data, UnityEngine.GameObject interObj) {
            try {
                if (isGoOn) {
                    var ray = Camera.main.ScreenPointToRay(data.position);
                    RaycastHit hit;
                    if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask)) {
                        hangerTran.position = hit.point;
                    }
                }

                if (isGoOn) {
                    EndDrag(obj, data, interObj);
                }
            }
            catch (Exception) {

                Debug.LogWarning("挂衣服衣架弹出一个警告");
            }
        }
        /// <summary>
        /// When the hanger was not attached, it is destroyed and the panel is re-activated and
        /// bounces back in. The hanger reference is cleared and `isGoOn` restored after every drag
        /// either way.
        /// </summary>
        void OnEndDrag(UnityEngine.GameObject obj, PointerEventData arg, UnityEngine.GameObject interObj) {
            if (targetTran == null && isGoOn) {
                hangerTran.position = oldDragTranPos;
                GameObject.Destroy(hangerTran.gameObject);

                clothTaskInfo.hangUIInfo.gameObject.SetActive(true);

                Transform image = clothTaskInfo.hangUIInfo.transform.Find("Canvas/Panel");

                clothTaskInfo.hangUIInfo.transform.position = clothTaskInfo.hangUIInfo.beginPos3;
                LeanTween.moveLocal(image.gameObject, clothTaskInfo.hangUIInfo.endPos3, 1.0f).setEaseOutBounce();

            }

            hangerTran = null;
            isGoOn = true;
        }
        /// <summary>
        /// Clears the "DragHanger" flag first. Then, if the pointer ray on the ClearUp layer hits
        /// the cloth or one of its direct children, it takes the "Hanger" anchor under
        /// `ClothPosInfo1` of the fold pose as the target.
        /// </summary>
        void EndDrag(UnityEngine.GameObject obj, PointerEventData data, UnityEngine.GameObject interObj) {

            GetBlackboard().SetData(DogLogicAction.DragHanger, false);

            var ray = Camera.main.ScreenPointToRay(data.position);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.ClearUpLayerMask)) {
                if (hit.transform == clothTran || hit.transform.parent == clothTran) {
                    var clothPosInfo = foldClothPosInfo.Find("ClothPosInfo1");
                    targetTran = clothPosInfo.Find("Hanger");
                }
            }

            if (targetTran != null) {
                // Parents the hanger to the cloth and copies the anchor's world position, rotation
                // and scale, so it moves with the cloth in the later fold steps.
                hangerTran.SetParent(clothTran);
                hangerTran.position = targetTran.position;
                hangerTran.eulerAngles = targetTran.eulerAngles;
                hangerTran.localScale = ScaleAction.GetLocalEndScale(hangerTran, targetTran.lossyScale);
                success = true;

                // Setting "Matched" sends the dog to its place spot and lets `DogLogicAction`
                // finish.
                GetBlackboard().SetData(DogLogicAction.Matched, true);

                isGoOn = false;

                Utility.SetLayer(hangerTran.gameObject, LayerInfo.ClearUpLayer);
            }
        }
    }
    #endregion
    /// <summary>
    /// Drag step for the folded cloth: the player drops it on one of two place targets, and each
    /// drop on a target stacks one slot further along that target.
    /// </summary>
    class PlaceClothAction : ActionNode {
        Transform clothTran;
        HangClothTaskInfo clothTaskInfo;
        Vector3 oldDragTranPos;
        bool success;

        ClothType clothType;

        public PlaceClothAction(MyBehaviorTree behaviorTree, HangClothTaskInfo clothTaskInfo, Transform clothTran, ClothType clothType) : base(behaviorTree) {
            this.clothTran = clothTran;
            this.clothTaskInfo = clothTaskInfo;
            this.clothType = clothType;
        }
        protected override void OnStart() {
            // 衣服 切换
            TopCamera.SyncTopCamerInfo(clothTaskInfo.topCamera);
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.ClearUpLayerMask);

            SetDragHandler(OnBeginDrag, OnDrag, OnEndDrag);

            clothTaskInfo.dragPlanePlace.gameObject.SetActive(true);

        }
        protected override void OnReset() {
            OnEnd();
        }
        protected override void OnEnd() {

            // 衣服 切换
            clothTaskInfo.topCamera.enabled = false;
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);

            SetDragHandler(null, null, null);

            clothTaskInfo.dragPlanePlace.gameObject.SetActive(false);

        }

        protected override BTreeState OnUpdate() {
            if (success)
                return BTreeState.Success;
            return BTreeState.Running;
        }

        void SetDragHandler(EventInterface.EventHandler beginHandler, EventInterface.EventHandler dragHandler, EventInterface.EventHandler endDragHandler) {

            // The cloth gets an `EventInterface` on first use if it has none, so the drag handlers
            // always have a receiver.
            var interfaceObj = clothTran.GetComponent<EventInterface>();

            if (interfaceObj == null) {

                interfaceObj = clothTran.gameObject.AddComponent<EventInterface>();
            }

            interfaceObj.SetDragHandler(beginHandler, dragHandler, endDragHandler);
        }
        /// <summary>
        /// Draws the cloth with the top camera while dragging and records where it started, for the
        /// snap-back on a miss.
        /// </summary>
        void OnBeginDrag(UnityEngine.GameObject obj, PointerEventData data, UnityEngine.GameObject interObj) {
            Utility.SetLayer(clothTran.gameObject, LayerInfo.TopCameraLayer);
            oldDragTranPos = clothTran.position;
        }
        void OnDrag(UnityEngine.GameObject obj, PointerEventData data, UnityEngine.GameObject interObj) {
            var ray = Camera.main.ScreenPointToRay(data.position);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.DragLayerMask)) {
                clothTran.position = hit.point;
            }
        }
        /// <summary>
        /// On release, the pointer ray on the interact-task layer decides the target. Hitting
        /// `placeTarget1` or `placeTarget2` picks that target's blackboard counter ("PlacePosInfo1"
        /// or "PlacePosInfo2"), its type-to-pose dictionary and its stack root.
        /// </summary>
        void OnEndDrag(UnityEngine.GameObject obj, PointerEventData data, UnityEngine.GameObject interObj) {
            Vector3 targetPos = Vector3.zero;
            Vector3 targetEuler = Vector3.zero;
            Vector3 targetScale = Vector3.one;

            var ray = Camera.main.ScreenPointToRay(data.position);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, Camera.main.farClipPlane, (int)LayerInfo.InteractTaskLayerMask)) {
                Transform placeInfoArr = null;
                Transform clothPosInfo = null;
                int index = 0;
                if (hit.transform == clothTaskInfo.placeTarget1) {

                    DropUIIndex++;

                    // `index` is the number of cloths already dropped on this target (0 for the
                    // first), and the stored count is raised by one for the next drop.
                    index = GetBlackboard().GetData<int>("PlacePosInfo1", 0);
                    GetBlackboard().SetData("PlacePosInfo1", index + 1);

                    clothPosInfo = clothTaskInfo.type2PlacePosInfoDict1[clothType];
                    placeInfoArr = clothTaskInfo.placeClothPosInfoArr1;


                    // `DropUIIndex` counts this drop first, so the hanger panel bounces back in
                    // after the first three drops and stays hidden from the fourth on.
                    if (DropUIIndex < 4)
                    {
                        clothTaskInfo.hangUIInfo.gameObject.SetActive(true);

                        Transform image = clothTaskInfo.hangUIInfo.transform.Find("Canvas/Panel");

                        clothTaskInfo.hangUIInfo.transform.position = clothTaskInfo.hangUIInfo.beginPos3;
                        LeanTween.moveLocal(image.gameObject, clothTaskInfo.hangUIInfo.endPos3, 1.0f).setEaseOutBounce();
                    }
                   

                }
                else if (hit.transform == clothTaskInfo.placeTarget2) {

                    DropUIIndex++;

                    index = GetBlackboard().GetData<int>("PlacePosInfo2", 0);
                    GetBlackboard().SetData("PlacePosInfo2", index + 1);

                    clothPosInfo = clothTaskInfo.type2PlacePosInfoDict2[clothType];
                    placeInfoArr = clothTaskInfo.placeClothPosInfoArr2;

                    if (DropUIIndex < 4)
                    {
                        clothTaskInfo.hangUIInfo.gameObject.SetActive(true);

                        Transform image = clothTaskInfo.hangUIInfo.transform.Find("Canvas/Panel");

                        clothTaskInfo.hangUIInfo.transform.position = clothTaskInfo.hangUIInfo.beginPos3;
                        LeanTween.moveLocal(image.gameObject, clothTaskInfo.hangUIInfo.endPos3, 1.0f).setEaseOutBounce();
                    }



                }


                if (clothPosInfo != null) {
                    Vector3 tempPos = placeInfoArr.position;
                    // Temporarily moves the stack root back by `index` × 0.08 on z, reads the pose
                    // from `clothPosInfo` while it is shifted, then restores the root. When
                    // `clothPosInfo` sits under that root, the third cloth (index 2) is read 0.16
                    // units further back.
                    placeInfoArr.position = new Vector3(tempPos.x, tempPos.y, tempPos.z - index * 0.08f );
                    targetPos = clothPosInfo.position;
                    targetEuler = clothPosInfo.eulerAngles;
                    targetScale = ScaleAction.GetLocalEndScale(clothTran, clothPosInfo.lossyScale);
                    placeInfoArr.position = tempPos;
                }

            }
            // A zero `targetPos` marks a miss, which returns the cloth to where the drag began; a
            // placed cloth takes the pose and sets `success`.
            if (targetPos != Vector3.zero)//放置成功
            {
                clothTran.position = targetPos;
                clothTran.eulerAngles = targetEuler;
                clothTran.localScale = targetScale;
                success = true;
            }
            else {
                clothTran.position = oldDragTranPos;
            }

            // The cloth goes back to the ClearUp layer after every release, whether placed or not.
            Utility.SetLayer(clothTran.gameObject, LayerInfo.ClearUpLayer);
        }

    }

    /// <summary>
    /// Runs the whole handling of one cloth as an inner sequence built in `OnStart`. The
    /// constructor picks the fold pose root from the cloth type, and any other type leaves it null.
    /// </summary>
    class FlodClothAction : ActionNode {
        HangClothTaskInfo clothTaskInfo;
        Transform clothTran;
        Transform foldClothPosInfo;
        ClothType clothType;
        ParentNode rootNode;

        public FlodClothAction(MyBehaviorTree behaviorTree, HangClothTaskInfo clothTaskInfo, Transform clothTran, ClothType clothType) : base(behaviorTree) {
            this.clothTaskInfo = clothTaskInfo;
            this.clothTran = clothTran;
            this.clothType = clothType;
            if (clothType == ClothType.DaYi) {
                foldClothPosInfo = clothTaskInfo.foldDaYiPosInfo;
            }
            else if (clothType == ClothType.LianYiQun) {
                foldClothPosInfo = clothTaskInfo.foldLianYiQunPosInfo;
            }
            else if (clothType == ClothType.KuZi) {
                foldClothPosInfo = clothTaskInfo.foldKuZiPosInfo;
            }
            else if (clothType == ClothType.XiZhuang) {
                foldClothPosInfo = clothTaskInfo.foldXiZhuangPosInfo;
            }
            else if (clothType == ClothType.ChenShan) {
                foldClothPosInfo = clothTaskInfo.foldChenShanPosInfo;
            }
            else if (clothType == ClothType.TiXu) {
                foldClothPosInfo = clothTaskInfo.foldTiXuePosInfo;
            }
        }
        /// <summary>
        /// A null cloth leaves `rootNode` unset, and `OnUpdate` then reports `Success` at once.
        /// </summary>
        protected override void OnStart() {

            if (clothTran == null) {
                return;
            }

            var flodInfo1 = foldClothPosInfo.Find("ClothPosInfo1");

            rootNode = new SequenceNode(bTree);
            {
                // Moves, rotates and scales the cloth to `ClothPosInfo1` in 0.5 s each, starting
                // from its current pose.
                var act = new MoveRotateScaleAction(bTree, clothTran.gameObject, new Vector3[] { clothTran.position, flodInfo1.position }, 0.5f,
                new Vector3[] { clothTran.eulerAngles, flodInfo1.eulerAngles }, 0.5f,
                new Vector3[] { clothTran.localScale, ScaleAction.GetLocalEndScale(clothTran, flodInfo1.lossyScale) }, 0.5f);

                rootNode.AddNode(act);
            }
            {
                var act = new HangMatchAction(bTree, clothTaskInfo, clothTran, foldClothPosInfo);
                rootNode.AddNode(act);
            }

            // The character's `DianTou` state plays for its clip's length while the cloth moves on
            // to `ClothPosInfo2` and spins.
            var parallelNode = new ParallelAndNode(bTree);

            {
                var okAct = new WaitTimeAction(bTree, 1.0f);
                okAct.SetStartHandler((node, args) => {
                    var animationClip = Utility.GetAnimatorClip(clothTaskInfo.charAnimator, DaTouErZiAnim.DianTou);
                    okAct.time = animationClip.length;

                    clothTaskInfo.charAnimator.Play(DaTouErZiAnim.DianTou);
                });
                okAct.SetEndHandler((node, args) => {
                    clothTaskInfo.charAnimator.Play(DaTouErZiAnim.DaiJiZhaYan);
                });
                parallelNode.AddNode(okAct);
            }

            var sequenceAct = new SequenceNode(bTree);

            var flodInfo2 = foldClothPosInfo.Find("ClothPosInfo2");
            {
                var act = new MoveRotateScaleAction(bTree, clothTran.gameObject, new Vector3[] { flodInfo1.position, flodInfo2.position }, 0.5f,
                   new Vector3[] { flodInfo1.eulerAngles, flodInfo2.eulerAngles }, 0.5f,
                   new Vector3[] { flodInfo1.localScale, ScaleAction.GetLocalEndScale(clothTran, flodInfo2.lossyScale) }, 0.5f);

                sequenceAct.AddNode(act);
            }

            {
                var act = new ParallelAndNode(bTree);

                Vector3 pos = flodInfo2.eulerAngles;
                // Adding 720 degrees of yaw gives two full turns over 2 seconds; the particle
                // system is spun the same way while it plays.
                pos.y += 720.0f;
                var act1 = new RotateAction(bTree, clothTran, flodInfo2.eulerAngles, pos, 2.0f);
                act.AddNode(act1);

                Vector3 pos2 = clothTaskInfo.foldOkSystem.transform.eulerAngles;
                pos2.y += 720.0f;
                var act2 = new RotateAction(bTree, clothTaskInfo.foldOkSystem.transform, clothTaskInfo.foldOkSystem.transform.eulerAngles, pos2, 2.0f);
                act2.SetStartHandler((node, args) => {
                    clothTaskInfo.foldOkSystem.Play();
                    EffectSound.PlaySound(SoundName.share_starflash, false);
                });
                act2.SetEndHandler((node, args) => {
                    clothTaskInfo.foldOkSystem.Stop();
                });
                act.AddNode(act2);

                sequenceAct.AddNode(act);
            }
            parallelNode.AddNode(sequenceAct);

            rootNode.AddNode(parallelNode);

            {

                // Same hint pattern as the first wardrobe click. After 5 seconds without a click,
                // `hand_UI_3` is shown once, and the click sets `isOver` so the next update
                // returns `Success`.
                var timer = 0.0f;
                var isTime = true;
                var isOver = false;

                var checkClick = ClothTask.CreateYiGuiCheckClick(bTree, (node) =>
                {
                    isTime = false;
                    isOver = true;

                    clothTaskInfo.hand_UI_3.SetActive(false);

                    var yiGuiAnimator = (Animator)node.actionArgs;
                    yiGuiAnimator.Play(CiWoYiGuiInterface.KaiMen);
                    
                    EffectSound.PlaySound(SoundName.visit_binxiangkaiguan, false);

                }, (node) =>
                {
                    if (isTime)
                    {
                        timer += Time.deltaTime;

                        if (timer >= 5.0f)
                        {
                            timer = 0.0f;
                            isTime = false;

                            clothTaskInfo.hand_UI_3.SetActive(true);

                        }
                    }

                    if (isOver)
                    {


                        return BTreeState.Success;
                    }

                    return BTreeState.Running;
                });
                rootNode.AddNode(checkClick);
            }

            // The cloth is dragged to a shelf only after the wardrobe has been clicked.
            var placeCloth = new PlaceClothAction(bTree, clothTaskInfo, clothTran, clothType);
            rootNode.AddNode(placeCloth);

            // Start plays `GuanMen` on the `Home_Yigui02` animator and stores that animator in
            // `actionArgs`. The update succeeds once that state has played past its end.
            var closeMen = new ActionNode(bTree, (node, args) => {
                var yiGuiAnimator = (Animator)node.actionArgs;
                var animInfo = yiGuiAnimator.GetCurrentAnimatorStateInfo(0);

                if (animInfo.normalizedTime > 1.0f && animInfo.IsName(CiWoYiGuiInterface.GuanMen))
                {
                    return BTreeState.Success;
                }

                return BTreeState.Running;
            });
            closeMen.SetStartHandler((node, args) => {

                var fangMenGo = GameObject.Find("HomeScene/Ciwo/Home_Yigui02").gameObject;
                var yiGuiAnimator = fangMenGo.GetComponent<Animator>();
                node.actionArgs = yiGuiAnimator;

                yiGuiAnimator.Play(CiWoYiGuiInterface.GuanMen);

            });
            rootNode.AddNode(closeMen);

            var preAction = new ActionNode(bTree);
            preAction.SetEndHandler((node, arg) => {

            });
            rootNode.AddNode(preAction);

        }

        /// <summary>
        /// Resets the inner sequence if one was built; `OnEnd` has nothing to undo.
        /// </summary>
        protected override void OnReset() {
            if (rootNode != null) {
                rootNode.Reset();
            }
        }
        protected override void OnEnd() {
        }

        protected override BTreeState OnUpdate() {
            if (rootNode != null)
                return rootNode.Update();
            return BTreeState.Success;
        }
    }
    #region dog
    /// <summary>
    /// Drives the dog during one cloth's handling. It watches the blackboard flags written by
    /// `HangMatchAction`, rebuilds the dog's route whenever one changes, and reports `Success` only
    /// after the cloth is matched and the route to the place spot has finished.
    /// </summary>
    class DogLogicAction : ActionNode {
        public const string Matched = "Matched";
        public const string DragHanger = "DragHanger";

        /// <summary>
        /// Local copies of the blackboard flags; `OnUpdate` compares them with the blackboard to
        /// detect a change.
        /// </summary>
        bool matched;
        bool dragHanger;

        ParentNode rootNode;

        HangClothTaskInfo clothTaskInfo;
        public DogLogicAction(MyBehaviorTree behaviorTree, HangClothTaskInfo clothTaskInfo) : base(behaviorTree) {
            this.clothTaskInfo = clothTaskInfo;
        }
        /// <summary>
        /// Both flags are cleared on the blackboard before the first route is built.
        /// </summary>
        protected override void OnStart() {
            GetBlackboard().SetData(Matched, false);
            GetBlackboard().SetData(DragHanger, false);
            CreateDogLogic();
        }
        /// <summary>
        /// Builds the route by priority. If matched, the dog goes from the match spot to the place
        /// spot. Otherwise, if a hanger is being dragged, it goes from the hang spot to the match
        /// spot. Otherwise, if it is not at the hang spot, it goes from where it stands to there.
        /// Each route has a slerped middle point, then snaps the dog to the end pose and plays the
        /// paw animation with a bark; a dog already at the hang spot only paws.
        /// </summary>
        protected void CreateDogLogic() {
            // 斑点狗 的动作

            if (rootNode != null) {
                // Resetting the previous sequence before replacing it stops the old route from
                // running on.
                rootNode.Reset();
                rootNode = null;
            }
            rootNode = new SequenceNode(bTree);

            Vector3[] posArr = null;
            Transform forwardTran = null;
            if (matched) {
                posArr = new Vector3[] { clothTaskInfo.dogMatchInfo.position, Vector3.zero, clothTaskInfo.dogPlaceInfo.position };
                posArr[1] = Vector3.Slerp(posArr[0], posArr[2], 0.3f);
                forwardTran = clothTaskInfo.dogPlaceInfo;
            }
            else if (dragHanger) {
                posArr = new Vector3[] { clothTaskInfo.dogHangInfo.position, Vector3.zero, clothTaskInfo.dogMatchInfo.position };
                posArr[1] = Vector3.Slerp(posArr[0], posArr[2], 0.3f);
                forwardTran = clothTaskInfo.dogMatchInfo;
            }
            else if (clothTaskInfo.dogHangInfo.position != clothTaskInfo.dogTran.position) {
                posArr = new Vector3[] { clothTaskInfo.dogTran.position, Vector3.zero, clothTaskInfo.dogHangInfo.position };
                posArr[1] = Vector3.Slerp(posArr[0], posArr[2], 0.3f);
                forwardTran = clothTaskInfo.dogHangInfo;
            }

            if (posArr != null) {
                var moveAction = new MoveForwardAction(bTree, clothTaskInfo.dogTran, posArr, moveSpeed);
                moveAction.SetStartHandler((node, args) => clothTaskInfo.dogAnimator.Play(DogAnim.A_Run));
                moveAction.SetEndHandler((node, args) => { });
                rootNode.AddNode(moveAction);
            }
            if (forwardTran != null) {
                var forwardAction = new ActionNode(bTree);
                forwardAction.SetStartHandler((node, args) => {
                    clothTaskInfo.dogTran.position = forwardTran.position;
                    clothTaskInfo.dogTran.eulerAngles = forwardTran.eulerAngles;
                    clothTaskInfo.dogTran.localScale = ScaleAction.GetLocalEndScale(clothTaskInfo.dogTran, forwardTran.lossyScale);
                });
                rootNode.AddNode(forwardAction);
            }

            var dogPawAction = new ActionNode(bTree);
            dogPawAction.SetStartHandler((node, args) => {
                clothTaskInfo.dogAnimator.Play(DogAnim.B_Paw);
                EffectSound.PlaySound(SoundName.pet_dogwangwang, false);
            });
            rootNode.AddNode(dogPawAction);
        }
        protected override void OnReset() {
            OnEnd();
        }
        /// <summary>
        /// Removes both flags and resets the route, so the next cloth's `DogLogicAction` starts
        /// clean.
        /// </summary>
        protected override void OnEnd() {
            GetBlackboard().RemoveData(Matched);
            GetBlackboard().RemoveData(DragHanger);
            rootNode.Reset();
            rootNode = null;
        }
        /// <summary>
        /// Only one flag change is handled per update because of the else-if; a second change is
        /// picked up on the next update. Unmatched states always report `Running`, even when the
        /// route has finished.
        /// </summary>
        protected override BTreeState OnUpdate() {
            if (matched != GetBlackboard().GetData<bool>(Matched, false)) {
                matched = GetBlackboard().GetData<bool>(Matched, false);
                CreateDogLogic();
            }
            else if (dragHanger != GetBlackboard().GetData<bool>(DragHanger, false)) {
                dragHanger = GetBlackboard().GetData<bool>(DragHanger, false);
                CreateDogLogic();
            }


            BTreeState state = rootNode.Update();
            if (matched && state == BTreeState.Success) {
                return BTreeState.Success;
            }
            return BTreeState.Running;
        }
    }

    #endregion dog
    // 总的控制: 管理衣柜里的几件衣服叠放的行为
    class CheckHangClothAction : ActionNode {
        /// <summary>
        /// Oversees all cloths: it keeps the cloths not yet done, with the current one at the
        /// front, and replaces its inner node each time one finishes.
        /// </summary>
        public List<Transform> clothList;
        HangClothTaskInfo clothTaskInfo;
        FlodClothAction foldNode;
        UnityEngine.Camera topCamera;
        ParentNode rootNode;

        public CheckHangClothAction(MyBehaviorTree behaviorTree
            , HangClothTaskInfo clothTaskInfo) : base(behaviorTree) {
            this.clothTaskInfo = clothTaskInfo;
            topCamera = clothTaskInfo.topCamera;
        }
        /// <summary>
        /// Pairs the cloth's fold sequence with a fresh dog controller in a parallel node that
        /// replaces `rootNode`.
        /// </summary>
        void CreateLogicNode(MyBehaviorTree bTree, HangClothTaskInfo clothTaskInfo, Transform clothTran, ClothType clothType) {
            rootNode = new ParallelAndNode(bTree);

            var foldNode = new FlodClothAction(bTree, clothTaskInfo, clothTran, clothType);
            rootNode.AddNode(foldNode);

            var dogNode = new DogLogicAction(bTree, clothTaskInfo);
            rootNode.AddNode(dogNode);
        }
        /// <summary>
        /// Bounces the hanger panel in, syncs the top camera, limits touches to the ClearUp layer
        /// and starts with the first cloth. `clothList[0]` means the dictionary must hold at least
        /// one cloth.
        /// </summary>
        protected override void OnStart() {

            // 打开第二张UI面板
            clothTaskInfo.hangUIInfo.gameObject.SetActive(true);
            Transform image = clothTaskInfo.hangUIInfo.transform.Find("Canvas/Panel");

            clothTaskInfo.hangUIInfo.transform.position = clothTaskInfo.hangUIInfo.beginPos3;
            LeanTween.moveLocal(image.gameObject, clothTaskInfo.hangUIInfo.endPos3, 1.0f).setEaseOutBounce();



            TopCamera.SyncTopCamerInfo(topCamera);

            // Copies the dictionary keys, so removing entries from the list leaves
            // `clothTran2TypeInfoDict` untouched.
            clothList = new List<Transform>(clothTaskInfo.clothTran2TypeInfoDict.Keys);
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.ClearUpLayerMask);
            var cloth = clothList[0];
            var type = clothTaskInfo.clothTran2TypeInfoDict[cloth];
            CreateLogicNode(bTree, clothTaskInfo, cloth, type);
        }
        protected override void OnReset() {
            OnEnd();
        }
        protected override void OnEnd() {
            topCamera.enabled = false;
            Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        }
        /// <summary>
        /// When the current parallel node succeeds, the finished cloth is removed and the next one
        /// is built. The node succeeds once the list is empty, so three cloths need three
        /// successful inner runs.
        /// </summary>
        protected override BTreeState OnUpdate() {
            var state = rootNode.Update();

            if (state == BTreeState.Success) {
                if (clothList.Count > 0) {
                    clothList.RemoveAt(0);
                    if (clothList.Count > 0) {
                        var cloth = clothList[0];
                        var type = clothTaskInfo.clothTran2TypeInfoDict[cloth];
                        CreateLogicNode(bTree, clothTaskInfo, cloth, type);
                    }
                }
            }

            if (clothList.Count == 0)
                return BTreeState.Success;
            return BTreeState.Running;
        }
    }
}
