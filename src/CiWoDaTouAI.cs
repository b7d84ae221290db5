/*
 * Drives a character through a repeating behavior-tree loop: walk to a random waypoint, idle for a
 * set time while reacting to clicks, then reset the tree and start again. The waypoints and their
 * facings are read from moveTranArr once, when Start builds the tree, and Update ticks the tree
 * every frame. Awake caches the animator before Start builds the tree that uses it.
 */
using BehaviorDesigner.Runtime;
using System.Timers;
using UnityEngine;
using UnityEngine.EventSystems;

public class CiWoDaTouAI : MonoBehaviour
{
    const string Anim_XingZou = "xingzou";
    const string Anim_DaiJiZhaYan = "daijizhayan";

    const string Param_toDaiJiZhaYan = "toDaiJiZhaYan";

    private string[] speakArr = new string[] 
    {
        SoundName.dtez02, SoundName.dtez03, SoundName.dtez04, SoundName.dtez05, SoundName.dtez06,
        SoundName.dtez07, SoundName.dtez08, SoundName.dtez09, SoundName.dtez10, SoundName.dtez11,
        SoundName.dtez12, SoundName.dtez13, SoundName.dtez14, SoundName.dtez15, SoundName.dtez16,
        SoundName.dtez17, SoundName.dtez18, SoundName.dtez19, SoundName.dtez20, SoundName.dtez21,
        SoundName.dtez22, SoundName.dtez23, SoundName.dtez24, SoundName.dtez25, SoundName.dtez26,
        SoundName.dtez27, SoundName.dtez28, 
    };

    /// <summary>
    /// Speed in units per second, so a 4 unit walk takes 5 seconds.
    /// </summary>
    const float moveSpeed = 0.8f;
    const float rotateSpeed = 360;
    const float clickRotateSpeed = 180;
    /// <summary>
    /// Seconds of idle time, and each click restarts the count.
    /// </summary>
    const float waitTime = 8;

    public Transform[] moveTranArr;

    public Transform charTran;

    private Animator charAnimator;

    MyBehaviorTree aiBTree;

    MyBehaviorTree CreateAIBTree()
    {
        MyBehaviorTree bTree = new MyBehaviorTree("KeTingMaMaAI");
        SequenceNode mainNode = new SequenceNode(bTree, string.Empty);

        // Positions and facings are copied as Vector3 values, so moving a waypoint transform later
        // does not change this tree.
        Vector3[] posArr = new Vector3[moveTranArr.Length];
        Vector3[] forwardArr = new Vector3[moveTranArr.Length];
        for (int i = 0; i < moveTranArr.Length; i++) 
        {
            posArr[i] = moveTranArr[i].position;

            forwardArr[i] = moveTranArr[i].forward;
        }
        CharMoveArrAction charMoveAction = new CharMoveArrAction(bTree, charTran, posArr, forwardArr, moveSpeed, rotateSpeed);
        // The walking animation plays while the move runs, and the blink idle plays once the move
        // ends.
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
        // Every click asks for the same reaction: the idle animation from DaTouErZiAnim plus the
        // bool parameter name.
        waitAct1.SetClickHandler((obj, data, interObj) => 
        {
            return new object[] { DaTouErZiAnim.XiuXianDaiJi, Param_toDaiJiZhaYan };
        });
        mainNode.AddNode(waitAct1);

        ActionNode endNode = new ActionNode(bTree, null, null);
        // Resetting the whole tree when the last step ends makes the loop repeat with a freshly
        // chosen waypoint.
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
