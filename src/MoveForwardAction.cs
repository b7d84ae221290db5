/// <summary>
/// Moves a transform along a waypoint path at moveSpeed metres per second, as a behaviour tree
/// action that needs at least two waypoints. On start the travel time is the summed distance
/// between consecutive points divided by the speed: for example (0,0,0), (0,0,10), (0,0,20) at 5
/// give 20 / 5 = 4 seconds. The look-at path is the same points with the first moved 30% toward the
/// second, giving (7 + 10) / 5 = 3.4 seconds here. Both feed one move-and-look action inside a
/// sequence that each update runs. Reset resets and drops the sequence so the next start rebuilds
/// it.
/// </summary>
public class MoveForwardAction : ActionNode
{
    public UnityEngine.Vector3[] moveArr;
    UnityEngine.Transform moveTran;
    float moveSpeed;  //移动速度 m/s

    private SequenceNode rootNode;

    public MoveForwardAction(MyBehaviorTree behaviorTree, UnityEngine.Transform charTran, UnityEngine.Vector3[] movePosArr, float moveSpeed)
        : base(behaviorTree)
    {
        this.moveTran = charTran;
        this.moveArr = movePosArr;
        this.moveSpeed = moveSpeed;
    }

    void GetMovePathTime(out UnityEngine.Vector3[] charMoveArr, out UnityEngine.Vector3[] charLookAtArr, out float moveTime, out float lookatTime)
    {
        charMoveArr = new UnityEngine.Vector3[moveArr.Length];
        for (int i = 0; i < charMoveArr.Length; i++)
        {
            charMoveArr[i] = moveArr[i];
        }
        float dis = 0;
        for (int i = charMoveArr.Length - 1; i > 0; i--)
        {
            dis += UnityEngine.Vector3.Distance(charMoveArr[i], charMoveArr[i - 1]);
        }
        moveTime = dis / moveSpeed;

        charLookAtArr = new UnityEngine.Vector3[moveArr.Length];
        for (int i = 0; i < charLookAtArr.Length; i++)
        {
            charLookAtArr[i] = moveArr[i];
        }
        charLookAtArr[0] = UnityEngine.Vector3.Lerp(moveArr[0], moveArr[1], 0.3f);

        float lookatDis = 0;
        for (int i = charLookAtArr.Length - 1; i > 0; i--)
        {
            lookatDis += UnityEngine.Vector3.Distance(charLookAtArr[i], charLookAtArr[i - 1]);
        }
        lookatTime = lookatDis / moveSpeed;
    }

    protected override void OnStart()
    {
        rootNode = new SequenceNode(bTree);

        UnityEngine.Vector3[] charMoveArr;
        UnityEngine.Vector3[] charLookAtArr;
        float moveTime;
        float lookatTime;
        GetMovePathTime(out charMoveArr, out charLookAtArr, out moveTime, out lookatTime);

        MoveLookatAction moveLookatAction = new MoveLookatAction(bTree, moveTran, charMoveArr, moveTime, charLookAtArr, lookatTime);

        rootNode.AddNode(moveLookatAction);
    }

    protected override void OnReset()
    {
        if (rootNode != null)
        {
            rootNode.Reset();
        }
        rootNode = null;
    }

    protected override BTreeState OnUpdate()
    {
        return rootNode.Update();
    }
}
