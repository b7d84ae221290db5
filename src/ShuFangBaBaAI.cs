/*
 * Runs a looping behaviour tree for a character: walk through the waypoints in moveTranArr, wait
 * for clicks and play voice lines, then reset the tree and start over. The tree is built in Start,
 * after Awake has fetched the Animator its handlers use, and is ticked once per frame in Update.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using UnityEngine.EventSystems;

public class ShuFangBaBaAI : MonoBehaviour 
{
    public Transform[] moveTranArr;
    public Transform charTran; 
    private Animator charAnimator;    
     
    private MyBehaviorTree aiBTree;

    /// <summary>
    /// Voice clips handed to the wait-for-click action.
    /// </summary>
    string[] speakArr = new string[] 
    {
        SoundName.xtbb01,                 
        SoundName.xtbb02,                     
        SoundName.xtbb03,                     
        SoundName.xtbb04,                      
        SoundName.xtbb05,                 
        SoundName.xtbb06,                     
        SoundName.xtbb07,                     
        SoundName.xtbb08,                      
        SoundName.xtbb09                  
    };

    const string Anim_XingZou = "xingzou";
    const string Anim_DaiJiZhaYan = "daijizhayan";
    const string Anim_XiuXianDaiJi = "xiuxiandaiji";
    const string Param_toDaiJiZhaYan = "toDaiJiZhaYan";

    const float moveSpeed = 0.8f;
    const float rotateSpeed = 360.0f;
    const float clickRotateSpeed = 180.0f;
    const float waitTime = 8.0f;

    private MyBehaviorTree CreateAIBTree()
    {
        MyBehaviorTree bTree = new MyBehaviorTree("KeTingMaMaAI");
        var seqNode = new SequenceNode(bTree);
        // Waypoint positions and facings are copied when the tree is built, so moving the waypoint
        // transforms later does not change the route.
        Vector3[] charPosArr = new Vector3[moveTranArr.Length];
        Vector3[] charForwardArr = new Vector3[moveTranArr.Length];
        for (int i = 0; i < moveTranArr.Length; i++)
        {
            charPosArr[i] = moveTranArr[i].position;
            charForwardArr[i] = moveTranArr[i].forward;
        }
        var charMoveArrAction = new CharMoveArrAction(bTree, charTran, charPosArr, charForwardArr, moveSpeed, rotateSpeed);
        // The walking animation starts with the move action, and idle blinking plays when it ends.
        charMoveArrAction.SetStartHandler(delegate(ActionNode node, object args)
        {            
            charAnimator.Play(Anim_XingZou);
        });
        charMoveArrAction.SetEndHandler(delegate(ActionNode node, object args)
        {            
            charAnimator.Play(Anim_DaiJiZhaYan);
        });
        seqNode.AddNode(charMoveArrAction);
        var charWaitClickRepeatAction = new CharWaitClickRepeatAction(bTree, charTran, speakArr, clickRotateSpeed, waitTime);
        charWaitClickRepeatAction.SetClickHandler(delegate(GameObject obj, PointerEventData data, GameObject interObj)
        {
            // Each click returns the animation name and the Animator parameter name for the wait
            // action to use.
            return new object[] { Anim_XiuXianDaiJi, Param_toDaiJiZhaYan };
        });
        seqNode.AddNode(charWaitClickRepeatAction);
        // An otherwise empty node whose end handler resets the tree, so the sequence starts again
        // from the walk.
        var actionNode = new ActionNode(bTree);
        actionNode.SetEndHandler(delegate(ActionNode node, object args)
        {            
            bTree.Reset();            
        });
        seqNode.AddNode(actionNode);        
        bTree.SetRootNode(seqNode);
        return bTree;
    }

	void Awake () 
    {
        charAnimator = charTran.GetComponent<Animator>();
    }
	
	void Start ()
    {
        aiBTree = CreateAIBTree();
	}
	
	void Update () 
    {
        aiBTree.Update();
	}
}
