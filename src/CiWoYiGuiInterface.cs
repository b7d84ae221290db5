/*
 * Click handler for an object with a door and a drawer, driven by Animator states: each click
 * picks the next state from the current one, and PlayAnim starts it only once the current clip has
 * finished, playing a matching sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CiWoYiGuiInterface : EventInterface 
{
	public static string Empty = "empty";
	public static string KaiMen = "kaimen";
	public static string GuanMen = "guanmen";
	public static string KaiChouTi = "kaichouti";
	public static string GuanChouTi = "guanchouti";

    /// <summary>
    /// These hashes are compared with shortNameHash, so the Animator states must carry exactly
    /// these names.
    /// </summary>
    public static int Empty_ID = Animator.StringToHash(Empty);
    public static int KaiMen_ID = Animator.StringToHash(KaiMen);
    public static int GuanMen_ID = Animator.StringToHash(GuanMen);
    public static int KaiChouTi_ID = Animator.StringToHash(KaiChouTi);
    public static int GuanChouTi_ID = Animator.StringToHash(GuanChouTi);

    public GameObject drawerObj;
	public Animator animator = null;

	public bool interAnimEnable = true;

	// Use this for initialization
	void 		Start () 
	{
        animator = GetComponent<Animator>();
	}

    public override void OnPointerClickForInternal(GameObject gmObj, PointerEventData data)
    {
        base.OnPointerClickForInternal(gmObj, data);
        if (LayerInfo.IsInteractLayer(gmObj.layer) && interAnimEnable)
        {
			string playAnim = string.Empty;
			AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
			// Cycle: empty or GuanMen opens the door, KaiChouTi closes the drawer, and KaiMen or
			// GuanChouTi closes the door unless drawerObj itself was clicked, in which case the
			// drawer opens.
			if(stateInfo.shortNameHash == Empty_ID)
			{
				playAnim = KaiMen;
			}
			else if(stateInfo.shortNameHash == GuanChouTi_ID)
			{
				playAnim = GuanMen;				
				if(drawerObj == gmObj)
				{
					playAnim = KaiChouTi;
				}
			}
			else if(stateInfo.shortNameHash == KaiChouTi_ID)
			{
				playAnim = GuanChouTi;
			}
			else if(stateInfo.shortNameHash == KaiMen_ID)
			{
				playAnim = GuanMen;				
				if(drawerObj == gmObj)
				{
					playAnim = KaiChouTi;
				}
			}
			else if(stateInfo.shortNameHash == GuanMen_ID)
			{
				playAnim = KaiMen;
			}
			
            PlayAnim(playAnim);
        }
    }

    /// <summary>
    /// Same gating as DongHuaInterface.PlayAnim: nothing starts until the current clip's
    /// normalizedTime passes 1, and a state repeats only if it does not loop.
    /// </summary>
    public void PlayAnim(string name)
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
	
	/// <summary>
	/// Door open and close share one sound, as do drawer open and close.
	/// </summary>
	void PlaySound(string name)
	{
		if(name == KaiMen)
		{
			EffectSound.PlaySound(SoundName.visit_binxiangkaiguan);
		}
		else if(name == GuanMen)
		{
			EffectSound.PlaySound(SoundName.visit_binxiangkaiguan);
		}
		else if(name == KaiChouTi)
		{
			EffectSound.PlaySound(SoundName.visit_openlocker);
		}
		else if(name == GuanChouTi)
		{
			EffectSound.PlaySound(SoundName.visit_openlocker);
		}
	}
}
