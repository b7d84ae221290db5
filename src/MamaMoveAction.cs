/*
 * Moves a character around two areas on separate levels and now and then carries it between them.
 * Each start builds a fresh sequence. If the character is standing on the current level's crossing
 * point, a random roll may choose a spline walk to the other level, which switches its render
 * layer and flips the level flag. Otherwise it runs that level's waypoint mover. The blackboard
 * entry IsCrossMoving is true for as long as a crossing lasts.
 */
using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using UnityEngine;

public class MaMaMoveAction : ActionNode
{
    private Transform charTran;

    // 两个客厅前往另一个客厅的移动数组
    private CharMoveArrAction charAction0;
    private CharMoveArrAction charAction1;
    // 交叉点位
    private Vector3[] crossPosArr;
    // 变换到新地点的曲线信息
    private SplineInfo splineInfo;
    private MoveForwardAction moveArr0To1Action;
    private MoveForwardAction moveArr1To0Action;

    private SequenceNode rootNode;
    // 角色是否处在上层或下层
    private bool isCharKeTing = true;

    public MaMaMoveAction(MyBehaviorTree behaviorTree, Transform charTran, CharMoveArrAction charAction0, CharMoveArrAction charAction1,
        Vector3[] crossPosArr, SplineInfo splineInfo, float moveSpeed)
        : base(behaviorTree, null, null)
    {
        this.charTran = charTran;
        this.charAction0 = charAction0;
        this.charAction1 = charAction1;
        this.crossPosArr = crossPosArr;
        this.splineInfo = splineInfo;

        // The crossing path runs from crossPosArr[0] through the spline's points to
        // crossPosArr[1], and the reverse of the same list serves the opposite direction.
        // crossPosArr needs at least two entries.
        List<Vector3> pathList = new List<Vector3>();
        pathList.Add(this.crossPosArr[0]);
        pathList.AddRange(splineInfo.GetPathArr());
        pathList.Add(this.crossPosArr[1]);
        moveArr0To1Action = new MoveForwardAction(behaviorTree, charTran, pathList.ToArray(), moveSpeed);
        pathList.Reverse();
        moveArr1To0Action = new MoveForwardAction(behaviorTree, charTran, pathList.ToArray(), moveSpeed);
    }

    protected virtual void CreateRootNode()
    {
        Vector3 targetPos = crossPosArr[1];
        CharMoveArrAction charMoveAction = charAction1;
        MoveForwardAction crossMoveAction = moveArr1To0Action;
        if (isCharKeTing)
        {
            targetPos = crossPosArr[0];
            charMoveAction = charAction0;
            crossMoveAction = moveArr0To1Action;
        }

        // 行走到相应的位置，有概率进入电梯跨层
        if (Vector3.Distance(charTran.position, targetPos) <= 0.1f)
        {
            // The roll covers the waypoint count plus one, so a crossing is chosen with chance
            // 1/(n+1). With 4 waypoints that is 1 in 5, and a crossing happens only when
            // KeTingScenes.Switch is on.
            int rnd = UnityEngine.Random.Range(0, charMoveAction.targetPosArr.Length + 1);
            if (rnd == 0 && KeTingScenes.Switch)
            {
                // 跨层过程
                Blackboard blackBoard = bTree.GetBlackboard();
                blackBoard.SetData("IsCrossMoving", true);
                rootNode = new SequenceNode(bTree, string.Empty);
                rootNode.AddNode(crossMoveAction);
                ActionNode endAction = new ActionNode(bTree, null, null);
                endAction.SetEndHandler((node, args) => 
                {
                    // 设置角色所在的层次
                    if (isCharKeTing)
                    {
                        // isCharKeTing still holds the pre-crossing value here. Leaving the first
                        // area sets the parent to UpLayer, and leaving the second sets DownLayer.
                        Utility.SetLayer(charTran.parent.gameObject, (int)LayerMaskGame.UpLayer, true);
                    }
                    else
                    {
                        Utility.SetLayer(charTran.parent.gameObject, (int)LayerMaskGame.DownLayer, true);
                    }
                    isCharKeTing = !isCharKeTing;

                    blackBoard.SetData("IsCrossMoving", false);
                });
                rootNode.AddNode(endAction);
                rootNode.Reset();
            }
        }

        // 正常移动过程
        if (rootNode == null)
        {
            // rootNode is still null here unless a crossing was built, which relies on OnReset
            // clearing it before each start.
            rootNode = new SequenceNode(bTree, string.Empty);
            rootNode.AddNode(charMoveAction);
            rootNode.Reset();
        }

    }

    protected override void OnStart()
    {
        CreateRootNode();
    }

    protected override void OnReset()
    {
        // Clearing rootNode lets the next OnStart choose between crossing and walking again.
        rootNode = null;
    }

    protected override BTreeState OnUpdate()
    {
        return rootNode.Update();
    }

}
