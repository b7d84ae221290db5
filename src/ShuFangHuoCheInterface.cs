/*
 * Toy train that, when clicked, moves charTran along a spline and back to where it started. A
 * one-node behavior tree drives the move, and a looping train sound plays with background music
 * muted during the run. Start builds the tree and registers for event 1021. Update ticks the tree
 * only while playAnim is set and clears the flag on Success. Event 1021 with a KeTing argument
 * stops the sound and restores the music during a run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class ShuFangHuoCheInterface : EventInterface
{
    /// <summary>
    /// Gives the waypoints between the start and end positions.
    /// </summary>
    public SplineInfo spineInfo;

    public Transform charTran;

    private MyBehaviorTree bTree;

    //移动速度
    private const float moveSpeed = 0.8f;

    //播放动画了
    private bool playAnim = false;

    public void Start()
    {
        bTree = new MyBehaviorTree(string.Empty);
        SequenceNode root = new SequenceNode(bTree, string.Empty);

        Vector3[] pathArr = spineInfo.GetPathArr();
        List<Vector3> pathlist = new List<Vector3>();
        // The current position is added first and last, so the toy starts and ends where it
        // stands. Example: spline points A, B give [P, A, B, P].
        pathlist.Add(charTran.position);
        pathlist.AddRange(pathArr);
        pathlist.Add(charTran.position);
        pathArr = pathlist.ToArray();

        // The move action starts and ends the train sound through the handlers below.
        MoveForwardAction action = new MoveForwardAction(bTree, charTran, pathArr, moveSpeed);
        action.SetStartHandler((ActionNode node, object args) =>
        {
            LuaFramework.LuaHelper.GetSoundManager().EnableBackSound(false);
            EffectSound.PlaySound(SoundName.tasktoysound_qc004, true);
        }, null);
        action.SetEndHandler((ActionNode node, object args) =>
        {
            EffectSound.StopSound(SoundName.tasktoysound_qc004);
            LuaFramework.LuaHelper.GetSoundManager().EnableBackSound(true);
        }, null);

        root.AddNode(action);

        bTree.SetRootNode(root);

        // The handler expects args[0] to be a HomeType.
        EventManager.addEvent(1021, new Callback(EventHandle));
    }

    public void EventHandle(int eventCode, object[] args)
    {
        if ((HomeType)args[0] == HomeType.KeTing)
        {
            if (playAnim)
            {
                // playAnim is not cleared here, so the tree keeps moving the toy with no sound.
                EffectSound.StopSound(SoundName.tasktoysound_qc004);
                LuaFramework.LuaHelper.GetSoundManager().EnableBackSound(true);
            }
        }
    }

    public override void OnPointerClickForInternal(GameObject gmObj, PointerEventData data)
    {
        base.OnPointerClickForInternal(gmObj, data);
        // Clicks during a run are ignored.
        if (!playAnim)
        {
            if (LayerInfo.IsInteractLayer(gmObj.layer))
            {
                // Reset comes before the flag is set, so the next Update restarts the path from
                // the first point.
                bTree.Reset();

                playAnim = true;
            }
        }
    }

    private void Update()
    {
        if (playAnim)
        {
            BTreeState var = bTree.Update();

            // Any result other than Success keeps playAnim set, so ticking continues.
            if (var == BTreeState.Success)
            {
                playAnim = false;
            }
        }
    }
}
