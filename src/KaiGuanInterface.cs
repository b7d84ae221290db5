/*
 * Base class for props that open and close. A click on an interact layer toggles the child
 * Animator on layer 0 between the kai and guan states, then calls the PlaySound hook that
 * subclasses override. Start hashes the two state names and finds the Animator. Subclasses that
 * change KaiAnim or GuanAnim must do so before Start runs, for example in Awake, so the stored
 * hashes match the names.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class KaiGuanInterface : EventInterface {
    [HideInInspector]
    protected Animator animator;

    [HideInInspector]
    public string KaiAnim = "kai";
    [HideInInspector]
    public string GuanAnim = "guan";
    [HideInInspector]
    public int KaiAnim_ID = -1;
    [HideInInspector]
    public int GuanAnim_ID = -1;

    public void Start()
    {
        KaiAnim_ID = Animator.StringToHash(KaiAnim);
        GuanAnim_ID = Animator.StringToHash(GuanAnim);

        animator = GetComponentInChildren<Animator>();
    }

    public override void OnPointerClickForInternal(GameObject gmObj, PointerEventData data)
    {
        base.OnPointerClickForInternal(gmObj, data);

        if (LayerInfo.IsInteractLayer(gmObj.layer))
        {
            AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
            string playAnimName = string.Empty;

            // normalizedTime goes above 1 only after the current state has played past its end, so
            // clicks during an animation are ignored.
            if (info.normalizedTime > 1f)
            {
                // Any state other than kai, including an idle state, leads to opening. Example: a
                // finished "guan" state plays "kai".
                if (info.shortNameHash == KaiAnim_ID)
                {
                    playAnimName = GuanAnim;
                }
                else
                {
                    playAnimName = KaiAnim;
                }

                PlayAnim(playAnimName);
            }
        }
    }

    public void PlayAnim(string name)
    {
        int nameHash = Animator.StringToHash(name);
        AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
        // When the requested state is already current, it restarts only if it does not loop and
        // has finished.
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
            // A different state starts at once, even in the middle of an animation, and its sound
            // fires.
            animator.Play(name, -1, 0f);
            PlaySound(name);
        }
    }

    /// <summary>
    /// Called once for each Play that actually starts, with the name of the state just started.
    /// </summary>
    protected virtual void PlaySound(string name)
    {
        
    }

    public bool IsKaiAnim()
    {
        AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
        // True while kai is the current state, whether it is still playing or has finished.
        if (info.shortNameHash == KaiAnim_ID)
        {
            return true;
        }
        return false;
    }
}
