/*
 * Steps an Animator through four named states in response to clicks on bodyObj or on another
 * object. A click on an interactable layer reads the current layer-0 state and picks the next
 * state from it. Play switches to that state only once the current clip has run past its end, then
 * plays the sound for the new state. The state names are hashed once into static IDs, and
 * AnimId2Name maps each hash back to its name.
 */
using Debugger = UnityEngine.Debug;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 玉施洗衣机开关信息
/// </summary>
public class YuShiXiYiJiInterface : EventInterface
{
    private static string Empty = "empty";
    private static string KaiMen = "kaimen";
    private static string GuanMen = "guanmen";
    private static string DongHua = "donghua";
    /// <summary>
    /// These hashes are compared with AnimatorStateInfo.shortNameHash, so states are matched by ID
    /// rather than by string.
    /// </summary>
    private static int Empty_ID = Animator.StringToHash(Empty);
    private static int KaiMen_ID = Animator.StringToHash(KaiMen);
    private static int GuanMen_ID = Animator.StringToHash(GuanMen);
    private static int DongHua_ID = Animator.StringToHash(DongHua);
    private static Dictionary<int, string> AnimId2Name = new Dictionary<int, string>();

    static YuShiXiYiJiInterface()
    {
        AnimId2Name.Add(Empty_ID, Empty);
        AnimId2Name.Add(KaiMen_ID, KaiMen);
        AnimId2Name.Add(GuanMen_ID, GuanMen);
        AnimId2Name.Add(DongHua_ID, DongHua);
    }

    public GameObject bodyObj;
    public GameObject doorObj;
    public Animator animator;
    
    void Start()
    {
    }
    
    //--------------------------------------------------------------

    public override void OnPointerClickForInternal(GameObject gmObj, PointerEventData data)
    {
        base.OnPointerClickForInternal(gmObj, data);

        //检查是否可交互
        if (LayerInfo.IsInteractLayer(gmObj.layer) == false)
        {
            return;
        }

        //获取当前状态
        AnimatorStateInfo animatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);

        //当前状态是关闭状态
        string nextName = string.Empty;
        // From empty, a click on bodyObj leads to donghua and a click on anything else leads to
        // kaimen; from donghua the next state is empty, and from kaimen it is guanmen.
        if (animatorStateInfo.shortNameHash == Empty_ID)
        {
            //开门动画或者动画
            if (gmObj == bodyObj)
            {
                nextName = DongHua;
            }
            else
            {
                nextName = KaiMen;
            }
        }
        //当前状态是关动画
        else if (animatorStateInfo.shortNameHash == DongHua_ID)
        {
            nextName = Empty;
        }
        //当前状态是开门
        else if (animatorStateInfo.shortNameHash == KaiMen_ID)
        {
            nextName = GuanMen;
        }
        else
        {
            // Any other state, guanmen included, is handled like empty.
            if (gmObj == bodyObj)
            {
                nextName = DongHua;
            }
            else
            {
                nextName = KaiMen;
            }
        }

        Play(nextName); 
    }




    /// <summary>
    /// 播放
    /// </summary>
    /// <param name="name"></param>
    private void Play(string name)
    {
        //如果是相同状态
        int nameID = Animator.StringToHash(name);
        AnimatorStateInfo animatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
        // In the same state, a looping clip keeps running, while a non-looping clip restarts from
        // time 0 only after normalizedTime passes 1: 1.02 restarts it and 0.6 leaves it alone.
        if (animatorStateInfo.shortNameHash == nameID)
        {
            //非循环状态
            if (animatorStateInfo.loop == false)
            {
                //动作播放完毕
                if (animatorStateInfo.normalizedTime > 1f)
                {
                    animator.Play(name, -1, 0f);
                    PlaySound(name);
                }
            }

            //否则继续当前动画
        }

        //如果是不同状态
        else
        {
            //如果原先是循环动作，则可以切换
            //如果原先是非循环动作，并且已经播放完，也可切换
            //否则不可以切换
            if (animatorStateInfo.normalizedTime > 1f)
            {
                // A different state is entered only when the current clip's normalizedTime is
                // above 1, so clicks made while a clip is still on its first pass are dropped.
                animator.Play(name, -1, 0f);
                PlaySound(name);
            }
        }
    }

    //播放声音
    private void PlaySound(string name)
    {
        // Only kaimen and guanmen have a sound, and both use the same clip; empty and donghua play
        // nothing.
        if (name == KaiMen)
        {
            EffectSound.PlaySound(SoundName.visit_openwsher, false);
        }
        else if (name == GuanMen)
        {
            EffectSound.PlaySound(SoundName.visit_openwsher, false);
        }

    }
}
