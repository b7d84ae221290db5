/*
 * Behaviour tree action that sweeps an object's gaze along a path. A temporary helper object is
 * moved along a LeanTween spline through lookatPosArr, and on each tween update the target object
 * turns to look at it. The helper is destroyed when the tween completes or when the node ends or
 * is reset. The node reports Running until then.
 */
using UnityEngine;

public class LookatAction : ActionNode
{
    GameObject gmObj;
    public Vector3[] lookatPosArr;
    float time;
    private LTDescr curDescr;
    GameObject _moveObj;

    public LookatAction(MyBehaviorTree behaviorTree, GameObject gmObj, Vector3[] pathArr, float time):base(behaviorTree)
    {
        this.gmObj = gmObj;
        this.lookatPosArr = pathArr;
        this.time = time; 
    }

    protected override void OnStart()
    {
        _moveObj = new GameObject("LookAtActionObj");
        var spline = CreateSpline();

        curDescr = LeanTween.moveSpline(_moveObj, spline, time)
                            .setOnUpdateVector3((Vector3 pos) => {
                                gmObj.transform.LookAt(_moveObj.transform);
                            })
                            .setOnComplete(() => {
                                LeanTween.cancel(curDescr.id);
                                curDescr = null;
                                GameObject.Destroy(_moveObj);
                                _moveObj = null;
                            });
    }

    /// <summary>
    /// Reset does the same cancel-and-destroy cleanup as End.
    /// </summary>
    protected override void OnReset()
    {
        OnEnd();
    }

    protected override void OnEnd()
    {
        if (curDescr != null)
        {
            LeanTween.cancel(curDescr.id);
            curDescr = null;
        }
        if(_moveObj != null)
        {
            GameObject.Destroy(_moveObj);
            _moveObj = null;
        }
    }

    protected override BTreeState OnUpdate()
    {
        if (curDescr == null)
            return BTreeState.Success;
        else
            return BTreeState.Running;
    }

    /// <summary>
    /// LTSpline uses its first and last points as control points, so the first and last path points
    /// are repeated to make the curve pass through every point. Points A, B, C become A, A, B, C,
    /// C. An empty array throws at index 0.
    /// </summary>
    LTSpline CreateSpline()
    {
        var moveArr = new Vector3[lookatPosArr.Length + 2];
        moveArr[0] = lookatPosArr[0];
        moveArr[moveArr.Length - 1] = lookatPosArr[lookatPosArr.Length - 1];
        for (int i = 1; i <= moveArr.Length - 2; i++)
        {
            moveArr[i] = lookatPosArr[i - 1];
        }

        return new LTSpline(moveArr);
    }
}
