/*
 * Drives a clickable animal that runs across two rectangular regions with LeanTween moves and
 * plays random idle, sit or reaction animations. Drag broadcasts make it run toward a point
 * computed from the dragged object, and drag end makes it return home two seconds later. Two tween
 * handles are shared by every path: descr is the current run and backdescr is the pending return
 * timer. StartRun cancels both before it starts a new run, so a new run always replaces any
 * earlier run or scheduled return. Listeners added in Awake are removed in OnDestroy.
 */
using UnityEngine;
using System;
using LuaFramework;
using UnityEngine.EventSystems;
using com.ootii.Messages;

public class Animal : MonoBehaviour,IPointerClickHandler{
    #region 参数
    /// <summary>
    /// Ground speed in units per second; CalculateTime divides the XZ distance by it, so a 1.5 unit
    /// run at 0.5 takes 3 seconds.
    /// </summary>
    public float SPEED = 0.5f;
    /// <summary>
    /// CanRunTo returns true only when the XZ distance to the target is strictly greater than this.
    /// </summary>
    public float intervalDis = 0.2f;
    #endregion

    /// <summary>
    /// Two corner transforms whose x and z bound the region getLeftRandomPos samples from; the
    /// right pair below works the same way.
    /// </summary>
    public Transform leftMinPos;
    public Transform leftMaxPos;

    public Transform rightMinPos;
    public Transform rightMaxPos;

    //返回头部看向的物体
    public Transform lookatTarget;

    //动画组件
    public Animator animator;

    //原始的位置
    public Transform originalTransform;

    public bool isLeft =  false;

    /// <summary>
    /// Both heights are captured in Awake, after the optional move to originalTransform. StartRun
    /// replaces every target's y with yworldpos, so runs stay at that height.
    /// </summary>
    private float yworldpos;
    private float ylocalpos;

    private bool isWalking = false; //物体是否正在移动

    /// <summary>
    /// Blocks further click reactions for one second after a click.
    /// </summary>
    private bool clickedStay = false;
    /// <summary>
    /// descr is the running move tween and backdescr is the delayed return-home call; either is
    /// null when nothing is pending.
    /// </summary>
    private LTDescr descr;
    private LTDescr backdescr;

    // Use this for initialization
    void Awake () {
        if (this.originalTransform != null) {
            this.transform.position = this.originalTransform.position;
        }
        // Assumes a Rigidbody on the object. Freezing it leaves all movement to the tweens, so
        // physics cannot push the animal.
        var rigidbody = this.gameObject.GetComponent<Rigidbody>();
        rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        yworldpos = this.transform.position.y;
        ylocalpos = this.transform.localPosition.y;
        PlayC_idle();
        LookAtMainCamera();
        MessageDispatcher.AddListener(Events.JOY_CLASSIFY_DRAGING_START,DragStart);
        MessageDispatcher.AddListener(Events.JOY_CLASSIFY_DRAGING_END,DragEnd);
        MessageDispatcher.AddListener(Events.ANIMAL_CLAIM,Claim);
        MessageDispatcher.AddListener(Events.ANIMAL_BACK_TO_ORIGINAL_POS,RunBackToOriginalPos);
        MessageDispatcher.AddListener(Events.ANIMAL_STOP_RUN,StopRun);
    }

    void Start () {

    }

    /// <summary>
    /// Cancels pending tweens so their callbacks never run on a destroyed object, then drops the
    /// listeners added in Awake.
    /// </summary>
    private void OnDestroy() {
        if (descr != null) {
            LeanTween.cancel(descr.id);
        }
        if (backdescr != null) {
            LeanTween.cancel(backdescr.id);
        }
        MessageDispatcher.RemoveListener(Events.JOY_CLASSIFY_DRAGING_END,DragEnd);
        MessageDispatcher.RemoveListener(Events.JOY_CLASSIFY_DRAGING_START,DragStart);
        MessageDispatcher.RemoveListener(Events.ANIMAL_CLAIM,Claim);
        MessageDispatcher.RemoveListener(Events.ANIMAL_BACK_TO_ORIGINAL_POS,RunBackToOriginalPos);
        MessageDispatcher.RemoveListener(Events.ANIMAL_STOP_RUN,StopRun);

    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// 物体移动到position.设置返回时间
    /// </summary>
    /// <param name="to">物体移动到的位置</param>
    /// <param name="bsleep">是否休息</param>
    /// <returns>返回移动需要时间</returns>
    public float StartRun(Vector3 to,bool bsleep = false,bool blookAtCamera = true) {
        // Cancels a run already in progress so two move tweens never fight over the transform.
        if (isWalking && descr != null) {
            LeanTween.cancel(descr.id);
            descr = null;
        }
        // Cancels any scheduled return, so a pending drag-end timer cannot override this new run.
        if (backdescr != null) {
            LeanTween.cancel(backdescr.id);
            backdescr = null;
        }
        isWalking = true;
        var toPos = new Vector3(to.x, yworldpos, to.z);
        // Turns to face the flattened target before running.
        this.transform.LookAt(toPos);
        animator.Play("A_run");
        var time = CalculateTime(toPos);

        // On arrival the animal faces lookatTarget, if one is set, at ground height. With bsleep
        // it plays the idle clip and can face the camera; without bsleep it sits at random. The
        // returned duration lets callers schedule around the run.
        descr = LeanTween.move(this.gameObject,toPos, time).setOnComplete(() =>
        {
            if (lookatTarget != null)
            {
                this.transform.LookAt(new Vector3(lookatTarget.position.x, 0, lookatTarget.position.z));
            }

            if (bsleep)
            {
                PlayC_idle();
                if (blookAtCamera)
                    LookAtMainCamera();
            }
            else
            {
                PlaySitOrSitHigh();
            }

            isWalking = false;
            descr = null;
        });
        return time;
    }
    /// <summary>
    /// 走 随机方向
    /// </summary>
    public void Walk() {
        // Alternates sides: when isLeft is true it runs to a random right-hand point and clears
        // isLeft, and the opposite when it is false.
        if (isLeft)
            RunToRight();
        else
            RunToLeft();
    }

    private void RunToLeft()
    {
        isLeft = true;
        Vector3 vec = getLeftRandomPos();
        StartRun(vec);
    }

    private void RunToRight()
    {
        isLeft = false;
        Vector3 vec = getRightRandomPos();
        StartRun(vec);
    }

    /// <summary>
    /// 随机左边的点
    /// </summary>
    /// <returns></returns>
    private Vector3 getLeftRandomPos() {

        var x = UnityEngine.Random.Range(leftMinPos.position.x,leftMaxPos.position.x);
        var z = UnityEngine.Random.Range(leftMinPos.position.z,leftMaxPos.position.z);
        return new Vector3(x,ylocalpos, z);
    }

    /// <summary>
    /// 随机右边的点
    /// </summary>
    /// <returns></returns>
    private Vector3 getRightRandomPos() {
        var x = UnityEngine.Random.Range(rightMinPos.position.x,rightMaxPos.position.x);
        var z = UnityEngine.Random.Range(rightMinPos.position.z,rightMaxPos.position.z);
        return new Vector3(x,ylocalpos,z);
    }

    /// <summary>
    /// 物体速度固定时，计算移动需要的时间
    /// </summary>
    /// <param name="pos">物体目标点</param>
    /// <returns></returns>
    private float CalculateTime(Vector3 pos) {
        var distance = Vector2.Distance(new Vector2(this.transform.position.x,this.transform.position.z),new Vector2(pos.x,pos.z));
        return distance / SPEED;
    }

    private float CalculateTimeByLocalPos(Vector3 localpos) {
        var distance = Vector2.Distance(new Vector2(this.transform.localPosition.x, this.transform.localPosition.z), new Vector2(localpos.x, localpos.z));
        return distance / SPEED;
    }

    /// <summary>
    /// Ignored while running or within one second of the last reaction. The message carries 0f as
    /// its payload.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData) {
        if (!isWalking && !clickedStay) {
            clickedStay = true;
            animator.Play(GetRandomStayAnimation());
            MessageDispatcher.SendMessage(Events.CLICK_ANIMAL_STAY_ANIMATION,0f);
            LeanTween.delayedCall(1.0f,() => {
                clickedStay = false;
            });
        }
    }

    public string GetRandomStayAnimation() {
        string tName = "B_cry";
        // The integer overload of Random.Range excludes its upper bound, so this yields 0, 1 or 2,
        // and each of the three clips is equally likely.
        var randomIndex = UnityEngine.Random.Range(0,3);
        switch (randomIndex)
        {
            case 0:
                tName = "B_cry";
                break;
            case 1:
                tName = "B_paw";
                break;
            case 2:
                tName = "A_jump";
                break;
        }
        return tName;
    }

    /// <summary>
    /// 坐姿动作
    /// </summary>
    private void PlaySitOrSitHigh() {
        // Yields 0 or 1; only the high sit also plays a sound.
        var randomIndex = UnityEngine.Random.Range(0,2);
        switch (randomIndex)
        {
            case 0:
                animator.Play("B_idle");
                break;
            case 1:
                animator.Play("B_sit_high");
                EffectSound.PlaySound(SoundName.pet_doghaha);
                break;
        }
    }

    /// <summary>
    /// 拖拽开始，跑向拖拽的物体
    /// </summary>
    /// <param name="message"></param>
    private void DragStart(IMessage message) {
        // Cancels a pending return so the animal does not head home mid-drag.
        if (backdescr != null) {
            LeanTween.cancel(backdescr.id);
            backdescr = null;
        }

        MonoBehaviour dragItem = message.Sender as MonoBehaviour;
        var item = new Vector2(dragItem.transform.position.x,dragItem.transform.position.z);
        var thisPos = new Vector2(this.transform.position.x,this.transform.position.z);
        var spaceMin = new Vector2(leftMinPos.position.x,leftMinPos.position.z);
        var spaceMax = new Vector2(leftMaxPos.position.x,leftMaxPos.position.z);

        // Finds a point from the dragged item's XZ, the animal's XZ and the left region's bounds.
        // A result of Vector2.zero means no run is started.
        Vector2 hitPoint = Utility.getHitPoint(item,thisPos,spaceMin,spaceMax);
        if (!hitPoint.Equals(Vector2.zero)) {
            lookatTarget = dragItem.transform;
            // The y of 0 is replaced by yworldpos inside StartRun.
            StartRun(new Vector3(hitPoint.x,0,hitPoint.y));
        }
    }

    /// <summary>
    /// 拖拽结束，延时跑回原位
    /// </summary>
    /// <param name="message"></param>
    private void DragEnd(IMessage message) {
        // Restarts the two-second timer, so after several drag ends only the last one sends the
        // animal home.
        if (backdescr != null) {
            LeanTween.cancel(backdescr.id);
            backdescr = null;
        }
        backdescr = LeanTween.delayedCall(2.0f,() => {
            RunBackToOriginalPos(null);
            backdescr = null;
        });
    }

    private void Claim(IMessage message) {
        EffectSound.PlaySound(SoundName.pet_dogbaoyuan);
    }

    public void Cry_A() {
        EffectSound.PlaySound(SoundName.pet_dogwangwang);
    }

    private void RunBackToOriginalPos(IMessage message) {
        // Passes bsleep as true, so on arrival the animal idles and faces the main camera instead
        // of sitting.
        this.StartRun(this.originalTransform.position,true);
    }

    private void StopRun(IMessage message) {
        // Stops the animal where it is, faces the sender's transform and sits. A scheduled return
        // in backdescr is left running.
        if (isWalking && descr != null) {
            LeanTween.cancel(descr.id);
            descr = null;
        }
        var trans = message.Sender as Transform;
        this.transform.LookAt(trans);
        PlaySitOrSitHigh();
        isWalking = false;
    }
    private void PlayC_idle() {
        animator.Play("C_idle");
    }

    private void LookAtMainCamera() {
        // Aims at the camera's XZ at height 0, which mainly sets the animal's heading.
        Vector3 tPos = new Vector3(Camera.main.transform.position.x,0,Camera.main.transform.position.z);
        this.transform.LookAt(tPos);
    }

    public bool CanRunTo(Vector3 target) {
        var distance = Vector2.Distance(new Vector2(target.x,target.z),new Vector2(this.transform.position.x,this.transform.position.z));
        if (distance > intervalDis) {
            return true;
        }
        return false;
    }
}
