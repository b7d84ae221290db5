/*
 * Builds behavior-tree steps for scripted task sequences and also fires a few one-off sound and
 * animation effects. Each node-building method creates an ActionNode, WaitTimeAction or
 * ParallelAndNode and attaches start and end handlers as closures. It then adds the node to the
 * given parent and returns that parent, so calls can be chained onto one sequence. Several waits
 * are created with a time of 1, which their start handler overwrites with a clip length, so the
 * real duration is fixed only when the tree reaches that node. The methods that return void do
 * similar work with LeanTween delayed calls instead of tree nodes.
 */
using UnityEngine;
using System;
public class TaskMethod
{
    private static TaskMethod instance;
    /// <summary>
    /// Creates the shared instance on the first call and returns that same object on later calls.
    /// </summary>
    public static TaskMethod GetInstance()
    {
        if (instance == null)
        {
            instance = new TaskMethod();
        }
        return instance;
    }
    #region About Task Node Method

    #region WaitTimeAction

    /// <summary>
    /// 等待时间
    /// </summary>
    /// <param name="parentNode">父节点</param>
    /// <param name="timer">时间</param>
    /// <returns></returns>
    public ParentNode Z_WaitTime(MyBehaviorTree bTee, ParentNode parentNode, float timer, ActionNode.ActionNodeHandler act = null)
    {
        WaitTimeAction wait = new WaitTimeAction(bTee, timer);

        // The act passed in is set as the end handler, so it runs when the timer has elapsed
        // rather than when the wait begins.
        wait.SetEndHandler(act, null);
        parentNode.AddNode(wait);
        return parentNode;
    }
    #endregion

    public void Z_AudioSourcePlay(string audioName)
    {
        AudioClip audioClip = SoundName.CreateAudioClip(audioName);
        // PlayClipAtPoint plays the clip through a temporary source at the main camera's position,
        // so no AudioSource has to exist in the scene.
        AudioSource.PlayClipAtPoint(audioClip, Camera.main.transform.position);
    }

    #region AddActionNode
    public ParentNode Z_AddToNode(MyBehaviorTree bTree, ParentNode parentNode, ActionNode.ActionNodeHandler act)
    {
        ActionNode action = new ActionNode(bTree);
        // The handler is set as the start handler, so act runs when the tree first reaches this
        // node.
        action.SetStartHandler(act, null);
        parentNode.AddNode(action);
        return parentNode;
    }
    #endregion
    #region Animator


    /// <summary>
    /// 动画播放
    /// </summary>
    /// <param name="parentNode">父级节点</param>
    /// <param name="ani">动画Animetor</param>
    /// <param name="aniName">动画clip</param>
    /// <param name="aniClipName">动画播放完毕之后播哪个动画</param>
    /// <param name="timer">动画结束前timer秒做一件事情</param>
    /// <returns></returns>
    public ParentNode Z_AnimatorPlay(MyBehaviorTree bTree, ParentNode parentNode, Animator ani, string aniName, string aniClipName = null, float timer = 0)
    {

        // The time of 1 is only the initial value; the start handler below replaces it with the
        // clip length before the wait counts down.
        WaitTimeAction waitTimeNode = new WaitTimeAction(bTree, 1);
        waitTimeNode.SetStartHandler((ActionNode node, System.Object args) =>
        {
            AnimationClip ac = Utility.GetAnimatorClip(ani, aniName);
            // timer is lead time before the clip ends. For a 2.5 s clip with timer 0.5, the wait
            // lasts 2.0 s, so the end handler's cross-fade begins 0.5 s before the clip finishes.
            waitTimeNode.time = ac.length - timer;
            ani.Play(aniName);
        }, null);
        waitTimeNode.SetEndHandler((ActionNode node, System.Object args) =>
        {
            if (aniClipName != null)
            {
                // CrossFade's 0.1 is in normalized time, meaning a tenth of the current state's
                // length.
                ani.CrossFade(aniClipName, 0.1f);
            }
        }, null);
        parentNode.AddNode(waitTimeNode);
        return parentNode;

    }
    /// <summary>
    /// Unlike the tree version, timer here is a delay before playback starts. With timer 1 and a 2
    /// s clip, the clip plays at 1 s and the cross-fade starts at 3 s.
    /// </summary>
    public void Z_AnimatorPlay1(Animator ani, string aniName, string aniClipName = null, float timer = 0)
    {
        LeanTween.delayedCall(timer, () =>
        {
            AnimationClip ac = Utility.GetAnimatorClip(ani, aniName);
            // If the clip is not found, only a warning is logged, and neither the clip nor the
            // follow-up cross-fade plays.
            if (ac == null)
            {
                Debug.LogWarning("Z_AnimatorPlay1 warn aniName:" + aniName);
                return;
            }
            ani.Play(aniName);
            LeanTween.delayedCall(ac.length, () =>
            {
                if (aniClipName != null)
                {
                    ani.CrossFade(aniClipName, 0.1f);
                }
            });
        });
    }
    #endregion
    #region ShotCut

    /// <summary>
    /// 切换画面，过渡中执行传入的方法
    /// </summary>
    /// <param name="anonymousFun"></param>
    /// <returns></returns>
    public ParentNode Z_ShotCut(MyBehaviorTree bTree, ParentNode parentNode, Action anonymousFun)
    {
        // The update handler reports Running while the switch view is still playing and Success
        // once it stops, which holds the sequence on this node for the whole transition.
        ActionNode switchNode = new ActionNode(bTree, (ActionNode action, object args) =>
        {
            if (UISwitchView.IsPlaying() == true)
            {
                return BTreeState.Running;
            }
            return BTreeState.Success;
        });
        switchNode.SetStartHandler((ActionNode node, System.Object args) =>
        {
            // ShowView receives anonymousFun, so that work runs inside the transition instead of
            // as a separate tree step.
            UISwitchView.ShowView(2, anonymousFun);
        }, null);
        parentNode.AddNode(switchNode);
        return parentNode;

    }
    #endregion

    public ParentNode Z_ObjMoveAndRotate(MyBehaviorTree bTree, ParentNode parentNode, Transform A, Transform A1, Transform A2, float timer = 0, float rotateSpeed = 0, float moveSpeed = 0)
    {
        // The delay is added to the parent before the parallel node, so in a sequence the wait
        // finishes before the motion starts.
        Z_WaitTime(bTree, parentNode, timer);
        ParallelAndNode parallelAnd = new ParallelAndNode(bTree);
        // A is rotated from A1's euler angles to A2's and moved along A1's position then A2's,
        // with both actions running side by side under the parallel node.
        RotateAction task_Camera_rotation = new RotateAction(bTree, A, A1.eulerAngles, A2.eulerAngles, rotateSpeed);
        parallelAnd.AddNode(task_Camera_rotation);
        MoveAction task_Camera_Move = new MoveAction(bTree, A, new Vector3[] { A1.position, A2.position }, moveSpeed);
        parallelAnd.AddNode(task_Camera_Move);
        parentNode.AddNode(parallelAnd);
        return parentNode;
    }


    /// <summary>
    /// Builds three parallel branches under one node. The first is a particle sequence: the effect
    /// switches on with a sound after 0.2 s and switches off particleTime seconds later. The second
    /// is a praise line with its voice clip, held for at least 3 s. The third plays the player
    /// animation for its clip length plus 0.5 s and then returns to the idle state.
    /// </summary>
    public SequenceNode Y_EncourageAndStar(MyBehaviorTree bTree, SequenceNode sequenceNode, GameObject particleObj, float particleTime,
        Animator player, string playerAnim)
    {

        ParallelAndNode parallelAndNode1 = new ParallelAndNode(bTree);
        SequenceNode particleState = new SequenceNode(bTree);
        Z_WaitTime(bTree, particleState, 0.2f, (ActionNode action, object args) =>
        {
            particleObj.gameObject.SetActive(true);
            Z_AudioSourcePlay(SoundName.share_starflash);
        });
        Z_WaitTime(bTree, particleState, particleTime, (ActionNode action, object args) =>
         {
             particleObj.gameObject.SetActive(false);
         });
        parallelAndNode1.AddNode(particleState);
        WaitTimeAction speakWaitTime = new WaitTimeAction(bTree, 1);
        speakWaitTime.SetStartHandler((ActionNode node, System.Object args) =>
        {
            // Random.Range with int arguments excludes the upper bound, so every element of
            // taskOkArr can be picked; the array must not be empty.
            string speak = TaskManager.taskOkArr[UnityEngine.Random.Range(0, TaskManager.taskOkArr.Length)];
            SetSpeakAndAudioSource(speak, player, 0);
            // The wait was created with time 1 and nothing before this check changes it, so it is
            // raised to 3 s.
            if (speakWaitTime.time < 3)
            {
                speakWaitTime.time = 3;
            }

        }, null);
        parallelAndNode1.AddNode(speakWaitTime);
        WaitTimeAction endAni = new WaitTimeAction(bTree, 1);
        endAni.SetStartHandler((ActionNode node, System.Object args) =>
        {
            AnimationClip ac = Utility.GetAnimatorClip(player, playerAnim);
            // For example, a 1.5 s clip keeps this branch running for 2.0 s, which leaves half a
            // second before the idle animation starts.
            endAni.time = ac.length + 0.5f;
            player.speed = 1;
            // Layer -1 with normalized time 0 restarts the state from its beginning even if it is
            // already playing, and setting speed to 1 undoes any earlier slowdown.
            player.Play(playerAnim, -1, 0f);
        }, null);
        endAni.SetEndHandler((ActionNode action, object args) =>
        {
            player.Play(DaTouErZiAnim.DaiJiZhaYan, -1, 0f);
        }, null);
        parallelAndNode1.AddNode(endAni);
        sequenceNode.AddNode(parallelAndNode1);
        return sequenceNode;
    }
    public ParentNode SetSpeakAndAudioSource(MyBehaviorTree bTree, ParentNode parentNode, Animator ani, string audioName)
    {
        // This tree version only logs the audio name at the start, then sets animator layer 1's
        // weight to 0 after 1 s.
        WaitTimeAction speadAndAudio = new WaitTimeAction(bTree, 1);
        speadAndAudio.SetStartHandler((ActionNode action, object args) =>
        {
            Debug.LogWarning("声音暂时去掉 audioName:" + audioName);
        }, null);
        speadAndAudio.SetEndHandler((ActionNode action, object args) =>
        {
            ani.SetLayerWeight(1, 0);
        }, null);
        parentNode.AddNode(speadAndAudio);
        return parentNode;
    }

    /// <summary>
    /// Raises animator layer 1 to full weight while the clip plays and drops it back to 0 after the
    /// clip's length. With timer 0.5 and a 2 s clip, the layer is on from 0.5 s to 2.5 s.
    /// </summary>
    public void SetSpeakAndAudioSource(string clipName, Animator ani, float timer = 0)
    {
        AudioClip clip = SoundName.CreateAudioClip(clipName);
        if (clip == null)
        {
            Debug.LogWarning("SetSpeakAndAudioSource AudioClip :" + clipName + "is null");
            return;
        }
        LeanTween.delayedCall(timer, () =>
        {
            // Needs a clip with a length other than 0 and an animator with more than one layer,
            // because layer index 1 is used; otherwise only an error is logged.
            if (clip.length != 0 && ani.layerCount != 1)
            {
                ani.SetLayerWeight(1, 1);
                AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
                LeanTween.delayedCall(clip.length, () =>
                {
                    ani.SetLayerWeight(1, 0);
                });
            }
            else
            {
                Debug.LogError("声音动画等于0或者动画只有一层");
            }
        });
    }
    #endregion
}
