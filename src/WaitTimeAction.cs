/*
 * Behaviour tree action that reports Running until more than time seconds of scaled game time have
 * passed since it started, then Success.
 */
using UnityEngine;

public class WaitTimeAction : ActionNode
{
    public float time;
    float beginTime;

    public WaitTimeAction(MyBehaviorTree behaviorTree, float time) : base(behaviorTree)
    {
        this.time = time;
    }

    override protected void OnStart()
    {
        beginTime = Time.time;
    }

    protected override void OnReset()
    {
    }

    protected override void OnEnd()
    {
    }

    override protected BTreeState OnUpdate()
    {
        var nowTime = Time.time;
        // Because the comparison is strict, a zero wait still reports Running in the frame it
        // starts. A time scale of zero stalls the wait.
        if ((nowTime - beginTime) > time)
        {
            return BTreeState.Success;
        }

        return BTreeState.Running;
    }
}
