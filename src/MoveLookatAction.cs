/// <summary>
/// Drives a transform along a position path and a look-at path together, as a behaviour tree
/// action. On start it builds a sequence. First comes an action node whose start handler snaps the
/// transform to the first position and faces it at the first look-at point, succeeding on that same
/// update. Then comes a parallel group running a look-at action and a move action with their own
/// durations. Updates forward to that sequence; reset resets and drops it and ending drops it, so
/// the next start rebuilds it.
/// </summary>
public class MoveLookatAction : ActionNode
{
    private UnityEngine.Transform gmTran;
    private UnityEngine.Vector3[] movePosArr;
    private float moveTime;
    private UnityEngine.Vector3[] lookatPosArr;
    private float lookatTime;
    private ParentNode rootNode;

    public MoveLookatAction(MyBehaviorTree behaviorTree, UnityEngine.Transform gmTran, UnityEngine.Vector3[] movePathArr, float moveTime, UnityEngine.Vector3[] lookAtPathArr, float lookAtTime) 
        : base (behaviorTree)
    {
        this.gmTran = gmTran;
        this.movePosArr = movePathArr;
        this.moveTime = moveTime;
        this.lookatPosArr = lookAtPathArr;
        this.lookatTime = lookAtTime;
    }

    protected override void OnStart()
    {
        rootNode = new SequenceNode(bTree);

        ActionNode setTransform = new ActionNode(bTree);
        setTransform.SetStartHandler(delegate (ActionNode node, object args)
        {
            gmTran.position = movePosArr[0];
            gmTran.LookAt(lookatPosArr[0]);
        });

        rootNode.AddNode(setTransform);

        ParallelAndNode ParallelAct = new ParallelAndNode(bTree);

        LookatAction lookAtAction = new LookatAction(bTree, gmTran.gameObject, lookatPosArr, lookatTime);
        ParallelAct.AddNode(lookAtAction);

        MoveAction moveAction = new MoveAction(bTree, gmTran, movePosArr, moveTime);
        ParallelAct.AddNode(moveAction);

        rootNode.AddNode(ParallelAct);
    }

    protected override void OnReset()
    {
        if (rootNode != null)
        {
            rootNode.Reset();
        }
        rootNode = null;
    }

    protected override void OnEnd()
    {
        rootNode = null;
    }

    protected override BTreeState OnUpdate()
    {
        return rootNode.Update();
    }
}
