/// <summary>
/// Runs move, rotation and scale changes on one transform at once, as a behaviour tree action. The
/// two constructors differ only in the rotation input: either an angle array whose first two
/// entries are the start and end angles, or a forward vector. On start a parallel group gets a move
/// action when a path is set. It gets a rotate action when the angle array is set and otherwise a
/// forward action, plus a scale action from the first two scale entries when a scale array is set.
/// It finishes once no child is still running; reset resets and drops the group and ending drops
/// it, so each start rebuilds it.
/// </summary>
public class MoveRotateScaleAction : ActionNode
{
    public UnityEngine.Transform gmTran;
    public UnityEngine.Vector3[] movePathArr;
    public float moveTime;

    public UnityEngine.Vector3[] rotateAngleArr;
    public UnityEngine.Vector3 forward;
    public float rotateTime;

    public UnityEngine.Vector3[] localScaleArr;
    public float scaleTime;

    private ParallelAndNode parallelAndNode;

    public MoveRotateScaleAction(MyBehaviorTree behaviorTree, UnityEngine.GameObject gmObj, UnityEngine.Vector3[] movePathArr, float moveTime
        , UnityEngine.Vector3[] rotateAngleArr, float rotateTime, UnityEngine.Vector3[] localScaleArr = null, float scaleTime = 0f)
        : base(behaviorTree)
    {
        this.gmTran = gmObj.transform;
        this.movePathArr = movePathArr;
        this.moveTime = moveTime;

        this.rotateAngleArr = rotateAngleArr;
        this.rotateTime = rotateTime;

        this.localScaleArr = localScaleArr;
        this.scaleTime = scaleTime;
    }

    public MoveRotateScaleAction(MyBehaviorTree behaviorTree, UnityEngine.GameObject gmObj, UnityEngine.Vector3[] movePathArr, float moveTime
        , UnityEngine.Vector3 forward, float rotateTime, UnityEngine.Vector3[] localScaleArr = null, float scaleTime = 0f)
        : base(behaviorTree)
    {
        this.gmTran = gmObj.transform;
        this.movePathArr = movePathArr;
        this.moveTime = moveTime;

        this.forward = forward;
        this.rotateTime = rotateTime;

        this.localScaleArr = localScaleArr;
        this.scaleTime = scaleTime;
    }

    protected override void OnStart()
    {
        parallelAndNode = new ParallelAndNode(bTree);
        if (movePathArr != null)
        {
            MoveAction moveAction = new MoveAction(bTree, gmTran, movePathArr, moveTime);
            parallelAndNode.AddNode(moveAction);
        }
        if (rotateAngleArr != null)
        {
            RotateAction rotateAction = new RotateAction(bTree, gmTran, rotateAngleArr[0], rotateAngleArr[1], rotateTime);
            parallelAndNode.AddNode(rotateAction);
        }
        else
        {
            ForwardAction rotateAction = new ForwardAction(bTree, gmTran, forward, rotateTime);
            parallelAndNode.AddNode(rotateAction);
        }
        if (localScaleArr != null)
        {
            ScaleAction scaleAction = new ScaleAction(bTree, gmTran, localScaleArr[0], localScaleArr[1], scaleTime);
            parallelAndNode.AddNode(scaleAction);
        }
    }

    protected override void OnReset()
    {
        if (parallelAndNode != null)
        {
            parallelAndNode.Reset();
        }
        parallelAndNode = null;
    }

    protected override void OnEnd()
    {
        parallelAndNode = null;
    }

    protected override BTreeState OnUpdate()
    {
        return parallelAndNode.Update();
    }
}
