/*
 * Base for objects that play one animation state, DongHua, when clicked on an interactable layer,
 * with a PlaySound hook that subclasses override.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class DongHuaInterface : EventInterface
{
    [HideInInspector]
    public string Empty = "empty";
    [HideInInspector]
    public string DongHua = "DongHua";

    /// <summary>
    /// Both IDs stay -1 until Start hashes the state names.
    /// </summary>
    [HideInInspector]
    public int Empty_ID = -1;
    [HideInInspector]
    public int DongHua_ID = -1;
    
    protected Animator animator = null;

    // Use this for initialization
    void Start()
    {
        Empty_ID = Animator.StringToHash(Empty);
        DongHua_ID = Animator.StringToHash(DongHua);
        // Uses the first Animator found on this object or its children.
        animator = transform.GetComponentInChildren<Animator>();
    }

    public override void OnPointerClickForInternal(GameObject gmObj, PointerEventData data)
    {
        base.OnPointerClickForInternal(gmObj, data);
        
            if (LayerInfo.IsInteractLayer(gmObj.layer))
            {
                PlayAnim(DongHua);
            }
    }

    /// <summary>
    /// A new state starts only after the current one has passed its end (normalizedTime &gt; 1),
    /// and the same state replays only if it does not loop, so a click at normalizedTime 0.5 is
    /// ignored; the sound plays only when the animation actually restarts.
    /// </summary>
    protected virtual void PlayAnim(string name)
    {
        int hashId = Animator.StringToHash(name);
        AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
        if (stateInfo.shortNameHash == hashId)
        {
            if (!stateInfo.loop && stateInfo.normalizedTime > 1.0f)
            {
                animator.Play(name, -1, 0.0f);
                PlaySound(name);
            }
        }
        else if (stateInfo.normalizedTime > 1.0f)
        {
            animator.Play(name, -1, 0.0f);
            PlaySound(name);
        }
    }

    protected virtual void PlaySound(string name)
    {
    }

}
