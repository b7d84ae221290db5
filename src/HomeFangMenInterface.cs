/*
 * Turns a room door into a clickable control. A click counts only when the press and release
 * positions match exactly and KeTingScenes.Switch is set. A counted click runs the base open/close
 * toggle with isClick raised, so PlaySound can tell a real click from a PlayKaiAnim call made by
 * other code. When the door opens after a click, PlaySound waits 1.3 seconds, then moves the
 * camera into the room picked by the GameObject's name, or back to the KeTing view. It also swaps
 * UIBackKeTing and UIMain2, and closes the door one second after that.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[DisallowMultipleComponent]
public class HomeFangMenInterface : KaiGuanInterface
{
    private bool isClick = false;
    private Vector2 downPos = Vector2.zero;
    private Vector2 upPos = Vector2.zero;

    public void PlayKaiAnim()
    {
        PlayAnim(KaiAnim);
    }

    public void PlayGuanAnim()
    {
        PlayAnim(GuanAnim);
    }

    public override void OnPointerUpInternal(GameObject go, PointerEventData data)
    {
        upPos = data.position;
    }

    public override void OnPointerDownInternal(GameObject go, PointerEventData data)
    {
        downPos = data.position;
    }

    public override void OnPointerClickForInternal(GameObject gmObj, PointerEventData data)
    {
        // Exact Vector2 equality means any drag, even by one pixel, cancels the click.
        if (downPos == upPos && KeTingScenes.Switch)
        {
            isClick = true;
            // isClick is true only while this call runs, because the base toggle reaches PlaySound
            // synchronously through PlayAnim, which reads the flag there.
            base.OnPointerClickForInternal(gmObj, data);
            isClick = false;
        }
    }

    protected override void PlaySound(string name)
    {
        if (name == KaiAnim)
        {
            EffectSound.PlaySound(SoundName.visit_openwooddoor);
            if (isClick)
            {
                // The flag is checked before scheduling, so the delayed lambda runs even though
                // isClick is false again by the time it fires.
                LeanTween.delayedCall(1.3f, () =>
                {
                    if (HomeSceneCamera.Instance.InKeTing())
                    {
                        bool isOpen = true;
                        // The room is chosen by a substring of the GameObject name. A name that
                        // matches none leaves isOpen false, so the UI is not swapped, but the door
                        // still closes later.
                        if (gameObject.name.Contains("zhuwo"))
                        {
                            HomeSceneCamera.Instance.ToZhuWo();
                        }
                        else if (gameObject.name.Contains("ciwo"))
                        {
                            HomeSceneCamera.Instance.ToCiWo();
                        }
                        else if (gameObject.name.Contains("yushi"))
                        {
                            HomeSceneCamera.Instance.ToYuShi();
                        }
                        else if (gameObject.name.Contains("shufang"))
                        {
                            HomeSceneCamera.Instance.ToShuFang();
                        }
                        else
                        {
                            isOpen = false;
                        }
                        if (isOpen)
                        {
                            UIBackKeTing.OpenUI();
                            UIMain2.CloseUI();
                        }
                    }
                    else
                    {
                        // From any view other than KeTing, every door click returns the camera to
                        // KeTing, whichever door it is.
                        HomeSceneCamera.Instance.ToKeTing();
                        UIBackKeTing.CloseUI();
                        UIMain2.OpenUI();
                    }
                    // This delay is nested inside the 1.3 second one, so the door closes about 2.3
                    // seconds after the click.
                    LeanTween.delayedCall(1f, () =>
                    {
                        PlayAnim(GuanAnim);
                    });
                });
            }
        }
    }
}
