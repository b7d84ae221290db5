/*
 * Moves and turns the main camera from one camera's pose to another's, as a behaviour tree action.
 * On start it builds a parallel group. The group holds a move-and-look action between the two
 * positions, each aimed at a point 100 units ahead of its camera, plus a field-of-view tween when
 * the two cameras differ. Updates forward to that group, and ending or resetting resets and drops
 * it, so the next start rebuilds it.
 */
using UnityEngine;

public class MoveCameraAction : ActionNode
{
    ParallelAndNode rootNode;
    Camera cameraFrom;
    Camera cameraTo;
    float moveTime;
    public MoveCameraAction(MyBehaviorTree behaviorTree, Transform cameraTran, Camera cameraFrom, Camera cameraTo, float moveTime)
        : base(behaviorTree)
    {
        this.cameraFrom = cameraFrom;
        this.cameraTo = cameraTo;
        this.moveTime = moveTime;
    }

    protected override void OnStart()
    {
        rootNode = new ParallelAndNode(bTree);

        Vector3[] posArr = new Vector3[2] { cameraFrom.transform.position, cameraTo.transform.position };
        Vector3[] lookatArr = new Vector3[2] { cameraFrom.transform.TransformPoint(0,0, 100), cameraTo.transform.TransformPoint(0, 0, 100) };
        MoveLookatAction ma = new MoveLookatAction(bTree, Camera.main.transform, posArr, moveTime, lookatArr, moveTime);
        rootNode.AddNode(ma);

        if (cameraFrom.fieldOfView != cameraTo.fieldOfView)
        {
            ActionNode fieldAct = new ActionNode(bTree, delegate(ActionNode node, object args) {
                // Returns whatever actionArgs holds: Running once the start handler has begun the
                // tween, and Success after the tween's completion callback.
                return (BTreeState)args;
            });
            fieldAct.SetStartHandler(delegate(ActionNode node, object args) {
                fieldAct.actionArgs = BTreeState.Running;
                LeanTween.value(cameraFrom.fieldOfView, cameraTo.fieldOfView, moveTime).setOnUpdate(delegate(float val) {
                    Camera.main.fieldOfView = val;
                }).setOnComplete(delegate() {
                    fieldAct.actionArgs = BTreeState.Success;
                });
            });

            rootNode.AddNode(fieldAct);
        }
    }

    protected override void OnReset()
    {
        OnEnd();
    }

    protected override void OnEnd()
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
