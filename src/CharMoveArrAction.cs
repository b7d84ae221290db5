/*
 * Moves a character to a randomly chosen waypoint as one behavior-tree action. On start it picks a
 * waypoint the character is not already standing on, then builds a three-step sequence: turn
 * toward the waypoint, walk there in a straight line, and turn to that waypoint's stored facing.
 * Each update ticks that sequence and returns its state. Reset drops the sequence, so the next
 * start rebuilds it from wherever the character is at that moment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CharMoveArrAction : ActionNode
{
    public Vector3[] targetPosArr;
    public Vector3[] targetForwordArr;
    protected Transform charTran;
    protected Animator charAnimator;
    protected float moveSpeed;
    protected float rotateSpeed;
    protected SequenceNode rootNode;
    /// <summary>
    /// Stays -1 until OnStart picks a waypoint. It indexes both targetPosArr and targetForwordArr,
    /// so the two arrays must be the same length.
    /// </summary>
    protected int targetIdx = -1;

    public CharMoveArrAction(MyBehaviorTree behaviorTree, Transform charTran, Vector3[] targetPosArr, Vector3[] targetForwordArr, float moveSpeed, float rotateSpeed)
        : base(behaviorTree, null, null)
    {
        this.charTran = charTran;
        charAnimator = this.charTran.GetComponent<Animator>();
        this.targetPosArr = targetPosArr;
        this.targetForwordArr = targetForwordArr;
        this.moveSpeed = moveSpeed;
        this.rotateSpeed = rotateSpeed;
        Reset();
    }

    /// <summary>
    /// Collects every waypoint more than 0.1 units from the character and returns one of them at
    /// random, so the spot the character stands on is not picked again. At least one such waypoint
    /// must exist: with none, the list is empty and the index lookup throws.
    /// </summary>
    public int GetMoveTargetIdx()
    {
        List<int> idxList = new List<int>();
        for (int i = 0; i < targetPosArr.Length; i++)
        {
            if (Vector3.Distance(charTran.position, targetPosArr[i]) > 0.1f)
            {
                idxList.Add(i);
            }
        }
        return idxList[UnityEngine.Random.Range(0, idxList.Count)];
    }

    private void GetMovePathTime(int idx, out Vector3[] moveArr, out float moveTime, out Vector3 targetForword)
    {
        moveArr = new Vector3[] { charTran.position, targetPosArr[idx] };
        targetForword = targetForwordArr[idx];
        float len = Vector3.Distance(moveArr[0], moveArr[1]);
        // Duration is distance over speed. For example, 4 units at a speed of 0.8 gives 5 seconds.
        moveTime = len / moveSpeed;
    }

    protected virtual void CreateRootNode()
    {
        rootNode = new SequenceNode(bTree, string.Empty);

        Vector3[] moveArr;
        float moveTime;
        Vector3 targetForword;
        GetMovePathTime(targetIdx, out moveArr, out moveTime, out targetForword);

        // 朝向目标点
        Vector3 moveForword = (moveArr[1] - moveArr[0]).normalized;
        // Turn time scales with the angle, so 90 degrees at 360 degrees per second takes 0.25
        // seconds.
        float rotateTime = Vector3.Angle(charTran.forward, moveForword) / rotateSpeed;
        ForwardAction forwardAction = new ForwardAction(bTree, charTran, moveForword, rotateTime);
        rootNode.AddNode(forwardAction);

        // 移动到目标点
        MoveAction moveAction = new MoveAction(bTree, charTran, moveArr, moveTime, null, LeanTweenType.linear);
        rootNode.AddNode(moveAction);

        // 转向目标点的朝向
        rotateTime = Vector3.Angle(charTran.forward, targetForword) / rotateSpeed;
        // This angle is measured from the facing the character has while the sequence is built,
        // before the first turn has run.
        forwardAction = new ForwardAction(bTree, charTran, targetForword, rotateTime);
        rootNode.AddNode(forwardAction);
    }

    protected override void OnStart()
    {
        targetIdx = GetMoveTargetIdx();
        CreateRootNode();
    }

    protected override void OnReset()
    {
        // OnUpdate ticks rootNode directly, so OnStart must run again after this before the next
        // update.
        rootNode = null;
    }

    protected override BTreeState OnUpdate()
    {
        return rootNode.Update();
    }
}
