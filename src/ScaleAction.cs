/*
 * Behaviour tree action that sets a transform's local scale to startLocalScale and tweens it to
 * endLocalScale over time seconds, reporting Running until the tween completes.
 */
using UnityEngine;

public class ScaleAction : ActionNode
{
    Transform gmTran;
    public Vector3 startLocalScale = Vector3.zero;
    public Vector3 endLocalScale = Vector3.zero;
    float time;
    private LTDescr curDescr;

    public ScaleAction(MyBehaviorTree behaviorTree, Transform gmTran, Vector3 startLocalScale, Vector3 endLocalScale, float time):base(behaviorTree) 
    {
        this.gmTran = gmTran;
        this.startLocalScale = startLocalScale;
        this.endLocalScale = endLocalScale;
        this.time = time;
    }

    /// <summary>
    /// Converts a wanted world scale into the local scale that produces it by multiplying each
    /// local component by wanted over current lossy scale. Local 2 with lossy 4 and wanted 8 gives
    /// 2 * 8 / 4 = 4. A zero lossy component divides by zero and gives infinity or NaN.
    /// </summary>
    public static Vector3 GetLocalEndScale(Transform tran, Vector3 globalScale)
    {
        Vector3 org = new Vector3(globalScale.x/tran.lossyScale.x, globalScale.y/tran.lossyScale.y, globalScale.z/tran.lossyScale.z);
        return new Vector3(tran.localScale.x*org.x, tran.localScale.y*org.y, tran.localScale.z*org.z);
    }

    protected override void OnStart()
    {
        // Snapping to the start value first makes each run begin from the same size, whatever the
        // transform held before.
        gmTran.transform.localScale = startLocalScale;
        curDescr = LeanTween.scale(gmTran.gameObject, endLocalScale, time).setOnComplete(() =>{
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
        if (curDescr != null)
        {
            LeanTween.cancel(curDescr.id);
            curDescr = null;
        }
    }
}
