/*
 * Runs a looping behavior tree for a character that stays in place. It turns to face the camera,
 * plays one of two randomly chosen start animations and waits for that animation state to end.
 * Then it idles for ten seconds, answering clicks and re-facing the camera whenever the camera
 * stops moving. After the last step the tree resets itself and the loop begins again. Start builds
 * the tree after Awake has cached the animator, and Update ticks it every frame.
 */
using BehaviorDesigner.Runtime;
using System;
using System.Timers;
using UnityEngine;
using UnityEngine.EventSystems;

public class KeTingDaTouAI : MonoBehaviour
{
    const string Anim_DaiJiZhaYan = "daijizhayan";
    const string Anim_XiuXianDaiJi = "xiuxiandaiji";

    const string Param_toDaiJiZhaYan = "toDaiJiZhaYan";

    const float rotateSpeed = 180;
    const float waitTime = 10;

    private string[] StartAnimArr = new string[] {"yaotou", "xiuxiandaiji"};
    private string[] speakArr = new string[] 
    {
        SoundName.dtez02, SoundName.dtez03, SoundName.dtez04, SoundName.dtez05, SoundName.dtez06,
        SoundName.dtez07, SoundName.dtez08, SoundName.dtez09, SoundName.dtez10, SoundName.dtez11,
        SoundName.dtez12, SoundName.dtez13, SoundName.dtez14, SoundName.dtez15, SoundName.dtez16,
        SoundName.dtez17, SoundName.dtez18, SoundName.dtez19, SoundName.dtez20, SoundName.dtez21,
        SoundName.dtez22, SoundName.dtez23, SoundName.dtez24, SoundName.dtez25, SoundName.dtez26,
        SoundName.dtez27, SoundName.dtez28, 
    };

    public Transform charTran;

    private Animator charAnimator;

    MyBehaviorTree aiBTree;

    /// <summary>
    /// Finds the yaw toward lookatPos: it turns the transform with LookAt, reads the Euler angles,
    /// puts the old rotation back, and keeps the current pitch and roll. The time uses the raw yaw
    /// difference without wrapping, so going from yaw 30 to yaw 120 at 180 degrees per second gives
    /// 0.5 seconds.
    /// </summary>
    private void GetClickRotateInfo(Vector3 lookatPos, out Vector3 eulerAngles, out float rotateTime)
    {
        // 记录旋转
        Quaternion tranRotation = charTran.rotation;

        // 计算角色旋转方向
        charTran.LookAt(lookatPos);
        eulerAngles = charTran.eulerAngles;

        // 恢复旋转
        charTran.rotation = tranRotation;
        eulerAngles.x = charTran.eulerAngles.x;
        eulerAngles.z = charTran.eulerAngles.z;
        // 时间每次都重新计算
        rotateTime = Mathf.Abs(charTran.eulerAngles.y - eulerAngles.y) / rotateSpeed;
    }

    MyBehaviorTree CreateAIBTree()
    {
        MyBehaviorTree bTree = new MyBehaviorTree(string.Empty);
        SequenceNode mainNode = new SequenceNode(bTree, string.Empty);

        // 角色朝向摄像机旋转
        {
            // The camera position is set to the character's height so only the yaw changes. This
            // first value is recomputed when the step starts.
            Vector3 moveForword = Camera.main.transform.position;
            moveForword.y = charTran.position.y;
            moveForword = (moveForword - charTran.position).normalized;
            float rotateTime = Vector3.Angle(charTran.forward, moveForword) / rotateSpeed;

            ForwardAction forwardAction = new ForwardAction(bTree, charTran, moveForword, rotateTime);
            forwardAction.SetStartHandler((node, args) =>
            {
                moveForword = Camera.main.transform.position;
                moveForword.y = charTran.position.y;
                moveForword = (moveForword - charTran.position).normalized;
                rotateTime = Vector3.Angle(charTran.forward, moveForword) / rotateSpeed;
                forwardAction.forward = moveForword;
                forwardAction.time = rotateTime;
            });
            mainNode.AddNode(forwardAction);
        }

        // 播放选择的动画
        ActionNode startAct = new ActionNode(bTree, (node, args) =>
        {
            // Holds the sequence at Running while layer 0 of the animator is still in the chosen
            // state. The state name is read from args, expected to be the name the start handler
            // stored in actionArgs.
            AnimatorStateInfo info = charAnimator.GetCurrentAnimatorStateInfo(0);
            string stateName = (string)args;
            if (info.IsName(stateName))
            {
                return global::BTreeState.Running;
            }
            return global::BTreeState.Success;
        }, null);
        startAct.SetStartHandler((node, args) =>
        {
            // Picks one of the two start animations with equal chance, since integer Random.Range
            // excludes the upper bound.
            string animName = StartAnimArr[UnityEngine.Random.Range(0, StartAnimArr.Length)];
            node.actionArgs = animName;
            charAnimator.Play(animName);
            // Raises toDaiJiZhaYan together with the start animation, and the reset handler lowers
            // it again.
            charAnimator.SetBool(Param_toDaiJiZhaYan, true);
        });
        startAct.SetResetHandler((node, args) =>
        {
            charAnimator.SetBool(Param_toDaiJiZhaYan, false);
        });
        mainNode.AddNode(startAct);

        // 等待点击
        CharWaitClickRepeatAction2 waitAct = new CharWaitClickRepeatAction2(bTree, charTran,
            speakArr, rotateSpeed, waitTime);
        // Each click plays the casual idle animation. The wait step also re-faces the camera
        // whenever the camera stops moving, and it ends waitTime, 10 seconds, after the last
        // click.
        waitAct.SetClickHandler((obj, data, interObj) =>
        {
            return new object[] { Anim_XiuXianDaiJi, Param_toDaiJiZhaYan };
        });
        mainNode.AddNode(waitAct);

        ActionNode endNode = new ActionNode(bTree, null, null);
        // Resetting here restarts the loop from the camera turn.
        endNode.SetEndHandler((node, args) =>
        {
            bTree.Reset();
        });
        mainNode.AddNode(endNode);

        bTree.SetRootNode(mainNode);

        return bTree;
    }

    void Awake()
    {
        charAnimator = charTran.GetComponent<Animator>();
    }

    // Start is called before the first frame update
    void Start()
    {
        aiBTree = CreateAIBTree();
    }

    // Update is called once per frame
    void Update()
    {
        aiBTree.Update();
    }
}
