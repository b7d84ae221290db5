/*
 * Door toggle that, on a genuine click while KeTingScenes.Switch is on, waits one second, closes
 * UIMain2, loads the earthMovie scene and plays the closing animation; only opening has a sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[DisallowMultipleComponent]
public class DaMenInterface : KaiGuanInterface 
{
    /// <summary>
    /// Press and release positions are compared so that a drag across the door does not count as a
    /// click.
    /// </summary>
    private Vector2 downPos = Vector2.zero;
    private Vector2 upPos = Vector2.zero;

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
        if (downPos == upPos)
        {
            if (KeTingScenes.Switch)
            {
                base.OnPointerClickForInternal(gmObj, data);

                if (LayerInfo.IsInteractLayer(gmObj.layer))
                {
                    LeanTween.delayedCall(1, () =>
                    {
						UIMain2.CloseUI();
						var _loadScene = LuaFramework.LuaHelper.GetLuaManager().GetFunction("UILoadScene2.LoadScene");
						var _isShow = LuaFramework.LuaHelper.GetLuaManager().GetFunction("EarthMovie.SetIsShow");
						var _isShowParent = LuaFramework.LuaHelper.GetLuaManager().GetFunction("UIOutdoor.isShowParent");
						var _isShowStart = LuaFramework.LuaHelper.GetLuaManager().GetFunction("UIOutdoor.isShowStart");						
						// The Lua functions are fetched before loading and called once the scene
						// has loaded; the close animation starts right after the load is
						// requested, not after it completes.
						UILoadScene.LoadSceneAsync("earthMovie",1f,delegate (UnityEngine.SceneManagement.Scene scene) {
							_isShow.Call<bool>(false);
							_isShowParent.Call<bool>(true);
							_isShowStart.Call<bool>(false);
						});
                        PlayAnim(GuanAnim);
                    });
                }
            }
        }
    }

    protected override void PlaySound(string name)
    {
        if (name == KaiAnim)
        {
            EffectSound.PlaySound(SoundName.visit_openwooddoor);
        }
    }
}
