/*
 * Two-drawer cabinet whose drawers share one Animator. A click on an interact layer picks an open
 * or close state from the current state and from which drawer object was hit. Play starts that
 * state only after the current one has finished, then plays a locker sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TwoChouTiInterface : EventInterface
{
    /// <summary>
    /// Static names shared by all instances; they must match the Animator's state names.
    /// </summary>
    private static string Empty = "empty";
    private static string KaiChouTi01 = "kaichouti01";
    private static string GuanChouTi01 = "guanchouti01";
    private static string KaiChouTi02 = "kaichouti02";
    private static string GuanChouTi02 = "guanchouti02";

    /// <summary>
    /// Hashed once when the class initializes, for comparison with shortNameHash.
    /// </summary>
    private static int Empty_ID = Animator.StringToHash(Empty);
    private static int KaiChouTi01_ID = Animator.StringToHash(KaiChouTi01);
    private static int GuanChouTi01_ID = Animator.StringToHash(GuanChouTi01);
    private static int KaiChouTi02_ID = Animator.StringToHash(KaiChouTi02);
    private static int GuanChouTi02_ID = Animator.StringToHash(GuanChouTi02);

    public GameObject upDrawerObj;
    public GameObject downDrawerObj;

    public Animator animator;

    private void Start()
    {
        
    }

    public override void OnPointerClickForInternal(GameObject gmObj, PointerEventData data)
    {
        base.OnPointerClickForInternal(gmObj, data);

        if (LayerInfo.IsInteractLayer(gmObj.layer))
        {
            string name = string.Empty;
            AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
            // From the empty state the clicked drawer opens; any object other than upDrawerObj
            // counts as the lower drawer.
            if (info.shortNameHash == Empty_ID)
            {
                if (gmObj == upDrawerObj)
                {
                    name = KaiChouTi01;
                }
                else
                {
                    name = KaiChouTi02;
                }
            }
            else if (info.shortNameHash == KaiChouTi01_ID)
            {
                name = GuanChouTi01;
            }
            else if (info.shortNameHash == KaiChouTi02_ID)
            {
                name = GuanChouTi02;
            }
            else
            {
                if (gmObj == upDrawerObj)
                {
                    name = KaiChouTi01;
                }
                else
                {
                    name = KaiChouTi02;
                }
            }
            // Every branch sets name, so it is never empty here.
            Play(name);
        }
    }

    private void Play(string name)
    {
        int nameHash = Animator.StringToHash(name);
        AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
        if (info.shortNameHash == nameHash)
        {
            if (!info.loop)
            {
                if (info.normalizedTime > 1f)
                {
                    animator.Play(name, -1, 0f);
                    PlaySound(name);
                }
            }
        }
        else
        {
            // Unlike KaiGuanInterface.PlayAnim, switching states also waits for the current state
            // to pass its end. Example: a click at normalizedTime 0.5 of kaichouti01 does nothing.
            if (info.normalizedTime > 1f)
            {
                animator.Play(name, -1, 0f);
                PlaySound(name);
            }
        }
    }

    private void PlaySound(string name)
    {
        if(name == KaiChouTi01 || name == KaiChouTi02)
        {
            EffectSound.PlaySound(SoundName.visit_openlocker);
        }
        else if (name == GuanChouTi01 || name == GuanChouTi02)
        {
            // Both close states reuse the open sound.
            EffectSound.PlaySound(SoundName.visit_openlocker);
        }
    }
}
