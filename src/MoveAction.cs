/*
 * Behaviour tree action that moves a transform along a spline through moveArr in time seconds with
 * the chosen easing. It can also turn the transform to face lookatTran on every update, and it
 * reports Running until the tween completes.
 */
using UnityEngine;

public class MoveAction : ActionNode
{
    public Vector3[] moveArr;
    public float time;
    private LTDescr curDescr;
    Transform gmTran;
    Transform lookatTran;
    LeanTweenType lTweenType = LeanTweenType.linear;

    public MoveAction(MyBehaviorTree behaviorTree, Transform gmTran, Vector3[] moveArr, float time, Transform lookatTran=null, LeanTweenType lTweenType = LeanTweenType.linear):base(behaviorTree)
    {
        this.gmTran = gmTran;
        this.moveArr = moveArr;
        this.time = time;
        this.lookatTran = lookatTran;
        this.lTweenType = lTweenType;
    }


    protected override BTreeState OnUpdate()
    {
        if (curDescr == null)
            return BTreeState.Success;
        else
            return BTreeState.Running;
    }

    protected override void OnStart()
    {
        var spline = CreateSpline(moveArr);
        curDescr = LeanTween.moveSpline(gmTran.gameObject, spline, time);

        // Unity's bool conversion treats a missing or destroyed lookatTran as false, so no look-at
        // callback is added.
        if (lookatTran)
        {
            curDescr.setOnUpdate((float da) =>
            {
                gmTran.transform.LookAt(lookatTran);
            });
        }

        curDescr.setOnComplete(() =>
        {
            LeanTween.cancel(curDescr.id);
            curDescr = null;
        });
        // The ease only shapes progress along the spline; the total duration stays time seconds.
        curDescr.setEase(lTweenType);
    }

    protected override void OnEnd()
    {
    }

    /// <summary>
    /// Only reset cancels a running move; OnEnd leaves the tween running.
    /// </summary>
    protected override void OnReset()
    {
        if (curDescr != null)
        {
            LeanTween.cancel(curDescr.id);
            curDescr = null;
        }
    }

    /// <summary>
    /// Public so other code can build the same padded spline. The endpoints are doubled as in
    /// LookatAction, so two points P, Q become P, P, Q, Q.
    /// </summary>
    public static LTSpline CreateSpline(Vector3[] moveArr)
    {
        var posArr = new Vector3[moveArr.Length + 2];
        posArr[0] = moveArr[0];
        posArr[posArr.Length - 1] = moveArr[moveArr.Length - 1];
        for (int i = 1; i <= posArr.Length - 2; i++)
        {
            posArr[i] = moveArr[i - 1];
        }
        return new LTSpline(posArr);
    }
}
