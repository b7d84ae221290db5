/*
 * Chooses which dog behaviour to run each time this action starts, from blackboard flags and the
 * dog's position, and forwards every update to the chosen child action. A stain collision takes
 * priority and is consumed: the flag is cleared and the dog runs randomly inside the box area, and
 * the whole tree is reset when that run ends. Otherwise the dog follows the mop while it is
 * dragged or while the dog is outside the check box. Inside the check box it runs around the ring
 * points.
 */
using LogicDog;
using UnityEngine;

public class DogLogicAction : ActionNode
{
    /// <summary>
    /// Child action picked by OnStart; the previous one is reset before each replacement.
    /// </summary>
    private ActionNode rootNode;
    private MopFloorTaskInfo mopTaskInfo;

    public DogLogicAction(MyBehaviorTree behaviorTree) : base(behaviorTree, null, null)
    {
        mopTaskInfo = MopFloorTaskInfo.Instance;
    }
    protected override void OnStart()
    {
        Blackboard blackboard = bTree.GetBlackboard();
        // False is the default, so a missing flag means no stain collision.
        var isStain = blackboard.GetData(LogicMopFloor.IsCollideStain, false);
        if (isStain)
        {
            blackboard.SetData(LogicMopFloor.IsCollideStain, false);
            bool runInbwn = true;
            if (rootNode != null && rootNode.GetType() == typeof(DogRunRandomAction))
            {
            }
            if (runInbwn)
            {
                if (rootNode != null)
                    rootNode.Reset();
                var dogPath = new Footprint(mopTaskInfo.dogTran, mopTaskInfo.boxTran, 0.2f);
                rootNode = new DogRunRandomAction(bTree, mopTaskInfo.dogTran, mopTaskInfo.boxTran.GetComponent<BoxCollider>().bounds, 1, dogPath);
                // When the random run ends the whole tree is reset, so selection starts over from
                // the blackboard.
                rootNode.SetEndHandler((node, args) => { bTree.Reset(); }, null);
            }
        }
        else
        {
            // True is the default, so before any drag flag is written the dog follows the mop.
            var isDrag = blackboard.GetData(LogicMopFloor.IsDrag, true);
            if (isDrag)
            {
                if (rootNode != null)
                    rootNode.Reset();
                rootNode = new DogRunFollowAction(bTree, mopTaskInfo.dogTran, mopTaskInfo.mopTran, LogicMopFloor.StopDistance, 1f);
            }
            else
            {
                if (InCheckBox())
                {
                    var dustTranArr = new Vector3[mopTaskInfo.ringMoveArr.Length];
                    for (int i = 0; i < mopTaskInfo.ringMoveArr.Length; i++)
                    {
                        // Ring points are passed as offsets from ringRelativeTran, not as absolute
                        // positions.
                        dustTranArr[i] = mopTaskInfo.ringMoveArr[i].position - mopTaskInfo.ringRelativeTran.position;
                    }
                    if (rootNode != null)
                        rootNode.Reset();
                    rootNode = new DogRunRingAction(bTree, mopTaskInfo.dogTran, mopTaskInfo.ringRelativeTran, dustTranArr, 0.5f);
                }
                else
                {
                    if (rootNode != null)
                        rootNode.Reset();
                    rootNode = new DogRunFollowAction(bTree, mopTaskInfo.dogTran, mopTaskInfo.mopTran, LogicMopFloor.StopDistance, 1f);
                }
            }
        }
    }

    protected override void OnEnd()
    {
    }

    protected override void OnReset()
    {
        if (rootNode != null)
            rootNode.Reset();
    }

    protected override BTreeState OnUpdate()
    {
        // Relies on OnStart having set rootNode; the child's state is returned as this action's
        // state.
        return rootNode.Update();
    }

    private bool InCheckBox()
    {
        // Only X and Z are tested, with strict comparisons, so height is ignored and a dog exactly
        // on an edge counts as outside. Example: with x and z bounds from 0 to 4, a dog at (4, y,
        // 2) gives false.
        var boxBounds = mopTaskInfo.checkBox.GetComponent<BoxCollider>().bounds;
        if (boxBounds.min.x < mopTaskInfo.dogTran.position.x)
        {
            if (mopTaskInfo.dogTran.position.x < boxBounds.max.x)
            {
                if (boxBounds.min.z < mopTaskInfo.dogTran.position.z)
                {
                    if (mopTaskInfo.dogTran.position.z < boxBounds.max.z)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
