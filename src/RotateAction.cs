/*
 * Behaviour tree action that tweens a transform's world Euler angles from startAngle to endAngle
 * over time seconds, reporting Running until the tween completes.
 */
using UnityEngine;

public class RotateAction : ActionNode
{
    Transform gmTran;
    public Vector3 startAngle = Vector3.zero;
    public Vector3 endAngle = Vector3.zero;
    public float time;
    private LTDescr curDescr;

    public RotateAction(MyBehaviorTree behaviorTree, Transform gmTran, Vector3 startAngle, Vector3 endAngle, float time):base (behaviorTree) 
    {
        this.gmTran = gmTran;
        this.startAngle = startAngle;
        this.endAngle = endAngle;
        this.time = time;
    }

    protected override void OnStart()
    {
        // Each component is interpolated as a plain number without wrapping. Going from 0 to 350
        // on y therefore turns 350 degrees, not 10 the other way; ForwardAction is the one that
        // picks the shorter way.
        curDescr = LeanTween.value(gmTran.gameObject, startAngle, endAngle, time).setOnUpdate( (Vector3 val) => {
            gmTran.transform.eulerAngles = val;
        }).setOnComplete(()=> {
            LeanTween.cancel(curDescr.id);
            curDescr = null;
        });
    }

    protected override BTreeState OnUpdate()
    {
        if (curDescr == null)
            return BTreeState.Success;
        else
            return BTreeState.Running;
    }

    protected override void OnReset()
    {
        if(curDescr != null)
             LeanTween.cancel(curDescr.id);

        curDescr = null;
    }
}
