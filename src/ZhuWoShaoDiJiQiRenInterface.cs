/*
 * Moves charTran along a spline and back when the object is clicked. Start builds a behaviour tree
 * with a single move action whose path starts at the character's position, passes through the
 * spline points and returns. A click on an interactable layer resets the tree and sets playAnim.
 * Update then ticks the tree each frame until it reports Success.
 */
using Debugger = UnityEngine.Debug;
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 主卧扫地机器人信息
/// </summary>
public class ZhuWoShaoDiJiQiRenInterface : EventInterface
{
    private const float moveSpeed = 0.8f;
    public SplineInfo spineInfo;
    public Transform charTran;

    private MyBehaviorTree bTree;
    private bool playAnim = false;
    //--------------------------------------------------------------
    
    public void Start()
    {
        //---------------行为树部分-------------------
        bTree = new MyBehaviorTree(string.Empty);
        SequenceNode rootNode = new SequenceNode(bTree, string.Empty);

        Vector3[] path = spineInfo.GetPathArr();
        List<Vector3> list = new List<Vector3>();
        // The start position is added at both ends: spline points A and B become start, A, B,
        // start, so the move ends where it began.
        list.Add(charTran.position);
        list.AddRange(path);
        list.Add(charTran.position);
        path = list.ToArray();

        MoveForwardAction actionNewPoint = new MoveForwardAction(bTree, charTran, path, moveSpeed);
        actionNewPoint.SetStartHandler
            (
                delegate(ActionNode node, object args)
                {
                    // The cleaning sound is stopped before it is started in loop mode, and it is
                    // stopped again when the move ends.
                    EffectSound.StopSound(SoundName.taskcleansound_jqr1);

                    EffectSound.PlaySound(SoundName.taskcleansound_jqr1, true);
                },
                null
            );
        actionNewPoint.SetEndHandler
            (
                delegate(ActionNode node, object args)
                {
                    EffectSound.StopSound(SoundName.taskcleansound_jqr1);
                },
                null
            );
        rootNode.AddNode(actionNewPoint);

        //---------------行为树部分-------------------

        bTree.SetRootNode(rootNode);
    }

    //--------------------------------------------------------------

    public override void OnPointerClickForInternal(GameObject gmObj, PointerEventData data)
    {
        base.OnPointerClickForInternal(gmObj, data);

        //检查是否可交互
        if (LayerInfo.IsInteractLayer(gmObj.layer) == false)
        {
            return;
        }

        //重置
        bTree.Reset();
        playAnim = true;
    }

    void Update()
    {
        if (playAnim == true)
        {
            if (bTree.Update() == BTreeState.Success)
            {
                playAnim = false;
            }
        }
    }
}
