/*
 * Behaviour tree action that turns a transform to face a given direction over time seconds with a
 * LeanTween rotation. It reports Running until the tween finishes and Success afterwards.
 */
using UnityEngine;

public class ForwardAction : ActionNode
{
    Transform gmTran;
    public Vector3 forward;
    public float time;
    private LTDescr curDescr;

    public ForwardAction(MyBehaviorTree behaviorTree, Transform gmTran, Vector3 forword, float time):base(behaviorTree)
    {
        this.gmTran = gmTran;
        this.forward = forword;
        this.time = time;
    }

    /// <summary>
    /// Wraps both angles into -360 to 360 with C#'s remainder. LeanTween.closestRot then shifts
    /// each end angle by a whole turn toward its start, so start 350 and end 10 become 350 and 370
    /// and the turn goes forward by 20.
    /// </summary>
    private void CheckAngle(ref Vector3 startAngle, ref Vector3 endAngle)
    {
        startAngle.x = startAngle.x % 360;
        startAngle.y = startAngle.y % 360;
        startAngle.z = startAngle.z % 360;

        endAngle.x = endAngle.x % 360;
        endAngle.y = endAngle.y % 360;
        endAngle.z = endAngle.z % 360;

        endAngle.x = LeanTween.closestRot(startAngle.x, endAngle.x);
        endAngle.y = LeanTween.closestRot(startAngle.y, endAngle.y);
        endAngle.z = LeanTween.closestRot(startAngle.z, endAngle.z);
    }

    protected override void OnStart()
    {
        var s = gmTran.eulerAngles;
        // Assigning forward lets Unity compute the target Euler angles. The start angles are
        // written back before the tween so the visible turn begins from the old orientation.
        gmTran.forward = forward;
        var e = gmTran.eulerAngles;

        CheckAngle(ref s, ref e);
        gmTran.eulerAngles = s;
        curDescr = LeanTween.rotate(gmTran.gameObject, e, time).setOnComplete(() =>
        {
            // Clearing curDescr on completion is what makes OnUpdate report Success.
            LeanTween.cancel(curDescr.id);
            curDescr = null;
        });
    }

    protected override void OnReset()
    {
        if (curDescr != null)
        {
            LeanTween.cancel(curDescr.id);
            curDescr = null;
        }
    }

    protected override BTreeState OnUpdate()
    {
        if (curDescr == null)
            return BTreeState.Success;
        else
            return BTreeState.Running;
    }
}
