/*
 * Plays Animator states on a character and moves it with LeanTween, tying a looping footstep sound
 * to the walk state. It walks in one of three ways: a single walk with an optional callback, an
 * endless back-and-forth walk, or a multi-point walk. The multi-point walk splits the total time
 * across legs by length and chains ArriveCallBack through index, posArray and timeArray.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色动作相关
/// </summary>
public class Role : MonoBehaviour
{
    //待命动作的SpinePath
    public string aniNameWalk = "xingzou";
    public string aniNameStay = "daiji";
    public string aniNameWin = "xiuxiandaiji";
    public string aniNameStayZhaYan = "daijizhayan";
    public string aniNameYaoTou = "yaotou";
    public string aniNameDianTou = "diantou";
    private string curAniName = string.Empty;

    private string audioNameWalk = SoundName.share_boyfootsteps;
    public Animator animator = null;

    /// <summary>
    /// Returns the existing Role or adds one; null input gives null.
    /// </summary>
    public static Role GetComponentRole(GameObject gameobj)
    {
        if (gameobj == null)
        {
            return null;
        }
        Role role = gameobj.GetComponent<Role>();
        if (role == null)
        {
            role = gameobj.AddComponent<Role>();
        }
        return role;
    }

    void Awake()
    {
        // Takes the first Animator on this object or its children. If none is found, PlayAnimator
        // only records the name.
        animator = GetComponentInChildren<Animator>();
        if (animator == null)
            Debug.LogWarning("Role " + name + " Animator is null");
    }

    private float lastTime = 0;

    // Use this for initialization
    void Start()
    {
        lastTime = Time.realtimeSinceStartup;
    }

    // Update is called once per frame
    void Update()
    {
        CheckDaiJiZhaYan();
    }

    private void CheckDaiJiZhaYan()
    {
    }

    //角色播放动画
    public void PlayAnimator(string aniname)
    {
        curAniName = aniname;
        if (animator)
        {
            // Layer -1 and normalized time 0 restart the state from its beginning, even when it is
            // already playing.
            animator.Play(aniname, -1, 0f);
            if (aniname.Equals(aniNameWalk))
            {
                // Footsteps loop while walking; any other state stops them.
                EffectSound.PlaySound(audioNameWalk, true);
            }
            else
            {
                EffectSound.StopSound(audioNameWalk);
            }
        }
    }

    private LTDescr walkDescr = null;

    /// <summary>
    /// 角色行走到指定位置
    /// </summary>
    /// <param name="to"></param>
    /// <param name="time"></param>
    /// <param name="completeaction"></param>
    public LTDescr WalkTo(Vector3 to, float time, Action completeaction = null, bool bPlayStayAni = true)
    {
        // Faces the destination and walks when the tween starts. On arrival it can switch to the
        // stay state, then runs the callback and clears walkDescr. The tween is returned to the
        // caller.
        walkDescr = LeanTween.move(gameObject, to, time).setOnStart(() =>
        {
            this.transform.LookAt(to);
            PlayAnimator(aniNameWalk);

        }).setOnComplete(() =>
        {
            if (bPlayStayAni)
            {
                PlayAnimator(aniNameStay);
            }
            if (completeaction != null)
            {
                completeaction();
            }
            walkDescr = null;
        });

        return walkDescr;
    }

    Vector3 oldPos = Vector3.zero;//角色原位置
    bool bEnd = false;

    /// <summary>
    /// 来回摆动
    /// </summary>
    /// <param name="to"></param>
    /// <param name="time"></param>
    public void WalkToPingPong(Vector3 to, float time)
    {
        oldPos = transform.position;
        // setOnCompleteOnRepeat runs the completion at each end of the endless ping-pong. bEnd
        // alternates, so the first arrival at to faces oldPos and the next arrival back faces to.
        walkDescr = LeanTween.move(gameObject, to, time).setOnStart(() =>
        {
            this.transform.LookAt(to);
            PlayAnimator(aniNameWalk);

        }).setOnComplete(() =>
        {
            bEnd = !bEnd;
            if (bEnd)
            {
                this.transform.LookAt(oldPos);
            }
            else
            {
                this.transform.LookAt(to);
            }

            walkDescr = null;
        }).setLoopPingPong().setOnCompleteOnRepeat(true);
    }

    Vector3[] posArray;
    float[] timeArray;
    int index;
    public Action completeAction = null;

    /// <summary>
    /// 经过多个点
    /// </summary>
    /// <param name="arrPos"></param>
    /// <param name="time"></param>
    public void WalkTo(Vector3[] arrPos, float time)
    {
        if (arrPos == null || arrPos.Length == 0)
            return;

        // A single point equal to the current position leaves nothing to walk.
        if (arrPos.Length == 1)
        {
            if (this.transform.position.Equals(arrPos[0]))
                return;
        }

        posArray = arrPos;
        // Prepends the current position when it differs from the first point. At A with points B
        // and C, posArray becomes A, B, C, which gives two legs. Vector3.Equals compares exactly.
        if (!this.transform.position.Equals(arrPos[0]))
        {
            posArray = new Vector3[arrPos.Length + 1];
            posArray[0] = this.transform.position;
            arrPos.CopyTo(posArray, 1);
        }

        float totalDis = 0;
        float[] arrDis = ArrayDistance(posArray, out totalDis);
        // Each leg gets time in proportion to its length: legs of 2 and 6 with a time of 4 give
        // speed 2 and times 1 and 3.
        timeArray = ArrayTime(arrDis, totalDis, time);

        index = 0;
        // index is shared with ArriveCallBack; the walk state is set only for the first leg.
        walkDescr = LeanTween.move(gameObject, posArray[index + 1], timeArray[index]).setOnStart(() =>
        {
            this.transform.LookAt(posArray[index + 1]);
            PlayAnimator(aniNameWalk);

        }).setOnComplete(ArriveCallBack);
    }

    /// <summary>
    /// 已到达循环
    /// </summary>
    private void ArriveCallBack()
    {
        // After the last leg the character switches to stay and the public completeAction runs, so
        // completeAction must be set before the walk.
        if (index >= timeArray.Length - 1)
        {
            PlayAnimator(aniNameStay);
            if (completeAction != null)
            {
                completeAction();
            }
            walkDescr = null;
            return;
        }
        index++;
        this.transform.LookAt(posArray[index + 1]);

        walkDescr = LeanTween.move(gameObject, posArray[index + 1], timeArray[index]).setOnComplete(ArriveCallBack);
    }

    /// <summary>
    /// 计算相邻两个物体距离以及总距离
    /// </summary>
    /// <param name="arrPos"></param>
    /// <param name="totalDis"></param>
    /// <returns></returns>
    private float[] ArrayDistance(Vector3[] arrPos, out float totalDis)
    {
        if (arrPos == null || arrPos.Length < 2)
        {
            totalDis = 0;
            return null;
        }

        float total = 0;
        float[] arrDis = new float[arrPos.Length - 1];
        for (int i = 0; i <= arrPos.Length - 2; i++)
        {
            Vector3 begin = arrPos[i];
            Vector3 end = arrPos[i + 1];
            float dis = Vector3.Distance(begin, end);
            arrDis[i] = dis;
            total = total + dis;
        }

        totalDis = total;
        return arrDis;
    }

    float[] ArrayTime(float[] arrDis, float totalDis, float alltime)
    {
        float speed = totalDis / alltime;

        float[] arrTime = new float[arrDis.Length];
        for (int i = 0; i < arrDis.Length; i++)
        {
            arrTime[i] = arrDis[i] / speed;
        }

        return arrTime;
    }
}
