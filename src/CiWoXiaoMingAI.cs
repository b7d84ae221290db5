/*
 * Runs the same walk-then-wait loop for another character. A behavior tree walks it to a random
 * waypoint, waits eight seconds while answering clicks, then resets itself and repeats. Waypoints
 * are sampled from moveTranArr when Start builds the tree, and Update ticks the tree once per
 * frame.
 */
using BehaviorDesigner.Runtime;
using System.Timers;
using UnityEngine;
using UnityEngine.EventSystems;

public class CiWoXiaoMingAI : MonoBehaviour
{
    const string Anim_XingZou = "xingzou";
    const string Anim_DaiJiZhaYan = "daijizhayan";
    const string Anim_XiuXianDaiJi = "xiuxiandaiji";

    const string Param_toDaiJiZhaYan = "toDaiJiZhaYan";

    private string[] speakArr = new string[] 
    {
        SoundName.xm01, SoundName.xm02, SoundName.xm03, SoundName.xm04, SoundName.xm05, 
        SoundName.xm06
    };

    /// <summary>
    /// With these values, a 90 degree turn takes 0.25 seconds while walking and 0.5 seconds in a
    /// click reaction.
    /// </summary>
    const float moveSpeed = 0.8f;
    const float rotateSpeed = 360;
    const float clickRotateSpeed = 180;
    const float waitTime = 8;

    public Transform[] moveTranArr;

    public Transform charTran;

    private Animator charAnimator;

    MyBehaviorTree aiBTree;

    MyBehaviorTree CreateAIBTree()
    {
        MyBehaviorTree bTree = new MyBehaviorTree("KeTingMaMaAI");
        SequenceNode mainNode = new SequenceNode(bTree, string.Empty);

        // Waypoint data is copied once here, and the tree keeps these values.
        Vector3[] posArr = new Vector3[moveTranArr.Length];
        Vector3[] forwardArr = new Vector3[moveTranArr.Length];
        for (int i = 0; i < moveTranArr.Length; i++)
        {
            posArr[i] = moveTranArr[i].position;

            forwardArr[i] = moveTranArr[i].forward;
        }
        CharMoveArrAction charMoveAction = new CharMoveArrAction(bTree, charTran, posArr, forwardArr, moveSpeed, rotateSpeed);
        charMoveAction.SetStartHandler((node, args) =>
        {
            charAnimator.Play(Anim_XingZou);
        });
        charMoveAction.SetEndHandler((node, args) =>
        {
            charAnimator.Play(Anim_DaiJiZhaYan);
        });
        mainNode.AddNode(charMoveAction);

        CharWaitClickRepeatAction waitAct1 = new CharWaitClickRepeatAction(bTree, charTran,
            speakArr, clickRotateSpeed, waitTime);
        // Each click plays the local casual idle animation.
        waitAct1.SetClickHandler((obj, data, interObj) =>
        {
            return new object[] { Anim_XiuXianDaiJi, Param_toDaiJiZhaYan };
        });
        mainNode.AddNode(waitAct1);

        ActionNode endNode = new ActionNode(bTree, null, null);
        // Resets the tree after the final step so the loop starts over.
        endNode.SetEndHandler((node, args) =>
        {
            bTree.Reset();
        });
        mainNode.AddNode(endNode);

        bTree.SetRootNode(mainNode);

        return bTree;
    }

    void Awake()
    {
        charAnimator = charTran.GetComponent<Animator>();
    }

    // Start is called before the first frame update
    void Start()
    {
        aiBTree = CreateAIBTree();
    }

    // Update is called once per frame
    void Update()
    {
        aiBTree.Update();
    }
}
