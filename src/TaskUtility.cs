/*
 * Behavior-tree building blocks shared by tasks. DogAction moves a dog between random points: each
 * start builds a turn, jump, move, bark and wait sequence, and on success the node resets itself
 * to build the next hop. CreateYiGuiCheckClick returns a node that enables wardrobe touches, waits
 * for one click and masks touches again when it ends. GuideTouchAction shows the guide and runs up
 * to three rounds, each a swipe check followed by a cloth animation. UtilityTask switches camera
 * views, either directly or behind a transition that its node waits out.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

class DogAction : ActionNode
{
    public BTreeState nodeState;

    private ParentNode rootNode;
    private Transform dogTran;
    private Vector3[] moveArr;
    private Animator dogAnimator;

    private int curIdx;
    private int targetIdx = 1;
    private float rotateSpeed;

    public DogAction(MyBehaviorTree bTree, Transform dogTran, Vector3[] moveArr, float rotateSpeed)
       : base(bTree)
    {
        this.name = "DogAction";
        this.dogTran = dogTran;
        this.dogAnimator = dogTran.GetComponentInChildren<Animator>();
        this.moveArr = moveArr;
        this.rotateSpeed = rotateSpeed;

        this.curIdx = 0;
        // Overrides the field initializer; -1 means no hop is under way until OnStart picks a
        // target.
        this.targetIdx = -1;
        this.nodeState = BTreeState.Running;
    }

    protected override void OnStart()
    {
        // Integer Range(1, n) yields 1 to n−1, so with at least two points the target always
        // differs from the current one. Example: with four points and curIdx 2, a deta of 3 gives
        // (2 + 3) % 4 = 1.
        int deta = UnityEngine.Random.Range(1, moveArr.Length);
        this.targetIdx = (this.curIdx + deta) % this.moveArr.Length;

        this.rootNode = new ParallelAndNode(this.bTree);
            SequenceNode seqNode = new SequenceNode(this.bTree);
                // The offset is flattened to the horizontal plane, and the turn lasts angle /
                // rotateSpeed; for example, 90 degrees at 180 per second gives 0.5 s.
                Vector3 movePos = moveArr[targetIdx] - moveArr[curIdx];
                movePos.y = 0;
                float rotateTime = Vector3.Angle(dogTran.forward, movePos) / rotateSpeed;
                ForwardAction forwardAction = new ForwardAction(this.bTree ,dogTran, movePos, rotateTime);
                forwardAction.SetStartHandler(
                    (ActionNode node, object args) =>
                    {
                        dogAnimator.Play("A_walk", -1, 0);
                    }
                );
                seqNode.AddNode(forwardAction);

                float jumpActionTime = 2;
                // The jump animation runs 0.41666666 × 2 ≈ 0.83 s before the move, which then
                // takes 0.25 × 2 = 0.5 s.
                WaitTimeAction waitTime0 = new WaitTimeAction(this.bTree, 0.41666666f * jumpActionTime);
                waitTime0.SetStartHandler(
                    (ActionNode node, object args) =>
                    {
                        dogAnimator.Play("A_jump", -1, 0);
                    }
                );
                seqNode.AddNode(waitTime0);

                MoveAction moveNode = new MoveAction(this.bTree, dogTran,
                    new Vector3[]{ moveArr[this.curIdx], moveArr[this.targetIdx]},
                    0.25f * jumpActionTime);
                seqNode.AddNode(moveNode);

                ActionNode soundNode = new ActionNode(this.bTree);
                soundNode.SetEndHandler(
                    (ActionNode node, object args) =>
                    {
                        EffectSound.PlaySound(SoundName.pet_dogwangwang, false);
                    }
                );
                seqNode.AddNode(soundNode);

                WaitTimeAction waitTime1 = new WaitTimeAction(this.bTree, jumpActionTime);
                seqNode.AddNode(waitTime1);

                ActionNode nextIdxNode = new ActionNode(this.bTree);
                nextIdxNode.SetEndHandler(
                    (ActionNode node, object args) =>
                    {
                        // Committing the reached point here makes the next OnStart pick its target
                        // from the new position.
                        this.curIdx = this.targetIdx;
                        this.targetIdx = -1;
                    }
                );
                seqNode.AddNode(nextIdxNode);

            this.rootNode.AddNode(seqNode);
    }

    protected override void OnEnd()
    {
        if (rootNode != null) {
            rootNode.Reset();
        }
        rootNode = null;
    }

    protected override void OnReset()
    {
        this.OnEnd();
    }

    protected override BTreeState OnUpdate()
    {
        if (this.rootNode != null)
        {
            // The subtree's state is used only to restart it. The node itself returns nodeState,
            // which stays Running unless other code changes it, so the dog keeps hopping.
            BTreeState treeState = this.rootNode.Update();
            if (treeState == BTreeState.Success)
            {
                // OnReset here calls OnEnd, which resets and drops rootNode, so a fresh hop can be
                // built when the node starts again.
                this.Reset();
            }
        }

        return this.nodeState;
    }
}

public class ClothTask
{
    // 检测衣柜点击
    public static ActionNode CreateYiGuiCheckClick(MyBehaviorTree bTree, 
        Action<ActionNode> clickHandler, Func<ActionNode, BTreeState> handler)
    {
        // The wardrobe is looked up once, when the node is built. Find returns null if the path is
        // absent or inactive, and the .gameObject access then throws.
        GameObject yiGuiObj = GameObject.Find("HomeScene/Ciwo/Home_Yigui02").gameObject;
        Animator yiGuiAnimator = yiGuiObj.GetComponent<Animator>();
        ActionNode actionNode = new ActionNode(bTree,
            (ActionNode node, object args) =>
            {
                // A supplied handler alone decides the state; otherwise the node succeeds once a
                // click has set endArgs to true.
                if (handler != null)
                    return handler(node);

                return (bool)node.endArgs ? BTreeState.Success : BTreeState.Running;
            });
        actionNode.SetStartHandler(
            (ActionNode node, object args) =>
            {
                // Touches are limited to the interaction layer only while this node runs; the end
                // handler resets the mask to NullMask.
                Utility.SetTouchMask(Camera.main, (int)LayerInfo.CiWoInteractLayerMask);

                // The animator is stored in actionArgs so a custom handler can read it. endArgs is
                // cleared so that a restarted node waits for a new click.
                node.actionArgs = yiGuiAnimator;
                node.endArgs = false;
                CiWoYiGuiInterface yiGuiInter = yiGuiObj.GetComponentInChildren<CiWoYiGuiInterface>();
                yiGuiInter.interAnimEnable = false;
                yiGuiInter.SetClickHandler(
                    (GameObject obj, UnityEngine.EventSystems.PointerEventData data, GameObject interObj) =>
                    {
                        node.endArgs = true;
                        // The handler removes itself, so only the first click counts and
                        // clickHandler runs once per start.
                        yiGuiInter.SetClickHandler(null);
                        if (clickHandler != null)
                            clickHandler(node);
                    }
                );
            }
        );
        actionNode.SetEndHandler(
            (ActionNode node, object args) =>
            {
               Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
            }
        );

        return actionNode;
    }
}

class GuideTouchAction : ActionNode
{
    List<Transform> beginTranList;
    List<Transform> endTranList;

    CheckGuideTouch guideTouch;

    Transform clothTran;
    Animator clothAnimator;
    /// <summary>
    /// Counts the rounds completed so far. It is not reset in OnStart, so restarting after all
    /// rounds are done goes straight to Success.
    /// </summary>
    int num = 0;

    public GuideTouchAction(MyBehaviorTree behaviorTree, CheckGuideTouch guideTouch, Transform clothTran, Transform posInfo)
        : base(behaviorTree)
    {
        this.clothTran = clothTran;
        this.clothAnimator = clothTran.GetComponent<Animator>();
        this.guideTouch = guideTouch;
        this.beginTranList = new List<Transform>();
        this.endTranList = new List<Transform>();
        // Looks for Guide1Pos to Guide3Pos and skips any that are missing, so there are zero to
        // three rounds. A missing BeginPos or EndPos is still added, as null.
        for (int i =1; i <= 3; ++i)
        {
            string strPath = string.Format("Guide{0}Pos", i);
            Transform tran = posInfo.Find(strPath);
            if (tran != null)
            {
                Transform beginTran = tran.Find("BeginPos");
                Transform endTran = tran.Find("EndPos");
                this.beginTranList.Add(beginTran);
                this.endTranList.Add(endTran);
            }
        }
    }

    ParentNode rootNode;

    protected override void OnStart()
    {
        guideTouch.gameObject.SetActive(true);
        // No sequence is built once every round is done, and with zero rounds OnUpdate succeeds on
        // its first call.
        this.rootNode = this.num < this.beginTranList.Count ? CreateAnimNode() : null;
    }

    protected override void OnEnd()
    {
        guideTouch.gameObject.SetActive(false);
    }

    protected override BTreeState OnUpdate()
    {
        if (rootNode != null)
        {
            this.rootNode.Update();
        }

        if (beginTranList.Count == this.num)
        {
            return BTreeState.Success;
        }

        return BTreeState.Running;
    }

    private ParentNode CreateAnimNode()
    {
        ParentNode retNode = new SequenceNode(this.bTree);
        // The clip name is set again each time the play step starts, so every step uses the clip
        // for the current num.
        string animName = string.Format("Die{0}", this.num+1);

        ActionNode waitSuccessNode = new ActionNode(this.bTree,
            (ActionNode node, object args) =>
            {
                // Returns the state passed in args; the start handler stores Running in
                // actionArgs, and the guide's check callback sets Success.
                return (BTreeState)args;
            }
        );
        waitSuccessNode.SetStartHandler(
            (ActionNode node, object args) =>
            {
                node.actionArgs = BTreeState.Running;
                // The guide checks for a swipe between the begin and end points of the current
                // round.
                this.guideTouch.SetCheckHandler(
                    this.beginTranList[this.num], this.endTranList[this.num],
                    () =>
                    {
                        node.actionArgs = BTreeState.Success;
                    }
                );
            }
        );
        retNode.AddNode(waitSuccessNode);


        ActionNode playAnimNode = new ActionNode(this.bTree);
        playAnimNode.SetStartHandler(
            (ActionNode node, object args) =>
            {
                animName = string.Format("Die{0}", this.num+1);
                this.clothAnimator.Play(animName);
            }
        );
        retNode.AddNode(playAnimNode);


        ActionNode waitAnimNode = new ActionNode(this.bTree,
            (ActionNode node, object args) =>
            {
                var animInfo = this.clothAnimator.GetCurrentAnimatorStateInfo(0);
                // Requiring the clip name stops an earlier finished state from passing before the
                // new clip starts; normalizedTime above 1 means one full play.
                if (animInfo.normalizedTime > 1.0f && animInfo.IsName(animName))
                {
                    return BTreeState.Success;
                }
                else
                {
                    return BTreeState.Running;
                }
            }
        );
        retNode.AddNode(waitAnimNode);


        ActionNode nextStepNode = new ActionNode(this.bTree);
        nextStepNode.SetEndHandler(
            (ActionNode node, object args) =>
            {
                // After round 1 of 3, num becomes 1 and the sequence is reset to wait for the next
                // swipe. After the last round the sequence is left finished, and OnUpdate then
                // reports Success.
                this.num++;
                if (this.num < this.beginTranList.Count)
                {
                    retNode.Reset();
                }
            }
        );
        retNode.AddNode(nextStepNode);


        return retNode;
    }
}

public static class UtilityTask
{
    public static void SwitchView(string viewName)
    {
        // viewName must have the form "Root/View": the first part is found with GameObject.Find,
        // and the second is matched against the names of the CameraViewInfo children. Without a
        // slash, pathArr[1] throws.
        string[] pathArr = viewName.Split('/');
        CameraViewInfo[] ctrlArr = GameObject.Find(pathArr[0]).
            GetComponentsInChildren<CameraViewInfo>();
        foreach (CameraViewInfo ctrl in ctrlArr)
        {
            // Every matching child is switched to and every other one is hidden; if none matches,
            // all are hidden.
            if (ctrl.gameObject.name == pathArr[1])
            {
                CameraViewInfo.SwitchSceneView(ctrl);
            }
            else
            {
                ctrl.HideTrans();
            }
        }
    }

    public static ParentNode CreateSwitchView(MyBehaviorTree bTree, string viewName)
    {
        SequenceNode seqNode = new SequenceNode(bTree);
        ActionNode playSwitchViewNode = new ActionNode(bTree,
           (ActionNode action, object args) =>
           {
               // The node stays Running while the transition plays, so the sequence continues only
               // after the transition ends.
               if (UISwitchView.IsPlaying())
               {
                   return BTreeState.Running;
               }
               else
               {
                   return BTreeState.Success;
               }
           }
       );
        playSwitchViewNode.SetStartHandler(
            (ActionNode action, object args) =>
            {
                // The view switch runs in the transition's callback rather than right away.
                UISwitchView.ShowView(2,
                    () =>
                    {
                        SwitchView(viewName);
                    }
                );
            }
        );
        seqNode.AddNode(playSwitchViewNode);

        return seqNode;
    }

}
