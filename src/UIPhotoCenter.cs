/*
 * Runs a photo-recognition screen. A tap captures a frame from the camera plugin and shows it
 * shrinking away, and the plugin's MouseOver event later passes a JSON recognition result to
 * callback. callback looks up the top tag in the fruit catalogue. A known fruit switches to the
 * detail panel, shows its spinning 3D model or its sprite, and speaks its names; any other tag
 * stays on the default panel. Background music is muted in Awake and restored in OnDestroy, which
 * also unhooks the event, cancels the spin tween and frees the render texture shared with the
 * model camera.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.EventSystems;
using System;
using LuaFramework;

public class UIPhotoCenter : MonoBehaviour {
    public Button btnClickTakePhoto;
    public Button btnClickClose;
    public Button btnClickMyFriutsBag;
    public Button btnImageFriut;
    public Text textResult;

    public GameObject panelNoraml;// 默认面板
    public GameObject panelNew; // 新水果界面

    public Button btnClickTalk;// 吗呀讲话
    public Text textFriutName;// 水果名称
    public Text textFriutEngName;// 水果英文名称

    public Text textFriutPinYin;// 水果拼音
    public RawImage rawImage;// 渲染水果3d模型(旋转)
    public RawImage rawImageStatic;// 静态图片，用于模拟拍照
    public Image image; // 渲染水果图片

    public Text textLevel;// 等级
    public Text textLevelName;// 称号

    /// <summary>
    /// Name of the randomly chosen entry voice clip, kept so OnDestroy can stop it if it is still
    /// playing.
    /// </summary>
    private string entersoundname=string.Empty;

    /// <summary>
    /// Fruit from the last recognition, or null when the last tag matched no catalogue entry; the
    /// talk and fruit buttons replay audio for it and return early while it is null.
    /// </summary>
    private Friut mfriut = null;

    #region 载体
    /// <summary>
    /// Instance of the FriutsForFindNewUI prefab whose camera renders into rawImage; its direct
    /// children are the fruit models, found by each fruit's modelpath.
    /// </summary>
    private GameObject FriutsForFindNewUIObj = null;
    #endregion

    /// <summary>
    /// The panel is created by resource path through the panel manager; CloseUI closes the same
    /// path.
    /// </summary>
    public static void OpenUI() {
        PanelManager panelMgr = LuaHelper.GetPanelManager();
        panelMgr.CreatePanel("UI/PhotoCenter/UIPhotoCenter");
    }

    public static void CloseUI() {
        PanelManager panelMgr = LuaHelper.GetPanelManager();
        panelMgr.ClosePanel("UI/PhotoCenter/UIPhotoCenter");
    }

    void Awake() {
        panelNoraml.SetActive(true);
        panelNew.SetActive(false);

        // 关背景音乐
        LuaHelper.GetSoundManager().EnableBackSound(false);
        
    }

    void OnDestroy() {
        // 开背景音乐
        LuaHelper.GetSoundManager().EnableBackSound(true);

        // The plugin singleton outlives this panel, so the handler added in Start is removed here.
        Singleton<PluginImportManage>.Instance.MouseOver -= new PluginImportManage.EventHandler(callback);

        // Stops the endless Y rotation started in ShowFriut before the model carrier is destroyed.
        if (descr != null) {
            LeanTween.cancel(descr.id);
            descr = null;
        }

        if (FriutsForFindNewUIObj != null) {
            // The render texture is created in Load3DMode and owned here; it is detached from the
            // camera before it is destroyed.
            RenderTexture renderTexture = FriutsForFindNewUIObj.GetComponent<Camera>().targetTexture;
            if (renderTexture != null) {
                FriutsForFindNewUIObj.GetComponent<Camera>().targetTexture = null;
                DestroyImmediate(renderTexture, true);
            }
            FriutsForFindNewUIObj.SetActive(false);
            Destroy(FriutsForFindNewUIObj);
            FriutsForFindNewUIObj = null;
        }
        EffectSound.StopSound(entersoundname);
        
    }

    void Start() {

        // Handlers receive the clicked GameObject; both the fruit button and the fruit image
        // replay the fruit name audio.
        Utility.AddButtonOnClick(btnClickTakePhoto, ClickTakePhoto);
        Utility.AddButtonOnClick(btnClickClose, ClickClose);
        Utility.AddButtonOnClick(btnClickTalk, ClickMaMaTalk);// 吗呀讲话
        Utility.AddButtonOnClick(btnClickMyFriutsBag, ClickMyFriutsBag); // 我的水果背包，点击进入水果背包界面
        Utility.AddButtonOnClick(btnImageFriut, ClickSpeekFriut);
        Utility.AddButtonOnClick(image.GetComponent<Button>(), ClickSpeekFriut);

        Singleton<PluginImportManage>.Instance.MouseOver += new PluginImportManage.EventHandler(callback);

        // Order matters: Load3DMode creates the carrier that HideAllFruits iterates, and
        // HideAllFruits would dereference a null carrier if called first.
        Load3DMode();
        HideAllFruits();


        EffectSound.PlaySound(SoundName.taskcamera_kuaimen2, false);
        PlayEnterSoundRandom();

        RefreshLevelAndLevelName();

        LeanTween.delayedCall(3f, () => {
        });
    }

    private void PlayEnterSoundRandom() {
        // Default before the switch; Random.Range with int arguments excludes the upper bound, so
        // 0, 1 and 2 each pick one of three tips.
        entersoundname = SoundName.ShuiGuoPai_Tip03;// 你也可以进首界面的功能，点击任一水果都会有不同的知识讲解。
        switch (UnityEngine.Random.Range(0, 3)) {
            case 0:
                entersoundname = SoundName.ShuiGuoPai_Tip03;
                break;
            case 1:
                entersoundname = SoundName.ShuiGuoPai_Tip04;
                break;
            case 2:
                entersoundname = SoundName.ShuiGuoPai_Tip05;
                break;
        }
        EffectSound.PlaySound(entersoundname, false);
    }
    private void RefreshLevelAndLevelName() {
        // Example: level 3 shows "Lv.3"; the title text comes straight from ScoreManager.
        textLevel.text = "Lv." + ScoreManager.Instance.GetLevel();
        textLevelName.text = ScoreManager.Instance.GetChenHao();
    }

    void Update() {
    }

    /// <summary>
    /// Handler for the plugin's MouseOver event; result is a JSON object with a numeric error_code
    /// and, on success, a tags array whose first entry's tag field is used.
    /// </summary>
    public void callback(string result) {
        string itemtext = string.Empty;

        System.Collections.Hashtable datas = MiniJSON.jsonDecode(result) as System.Collections.Hashtable;
        // MiniJSON decodes numbers as double, so the value is unboxed as double before it is
        // narrowed to int.
        double num = (double)datas["error_code"];
        int errorcode = (int)num;
        if (errorcode == 0) {
            var dataArr = datas["tags"] as ArrayList;
            if (dataArr != null && dataArr.Count > 0) {
                // Only the first tag is used; later entries are ignored.
                datas = dataArr[0] as System.Collections.Hashtable;
                itemtext = datas["tag"] as string;
            }

            // An empty tags array leaves itemtext empty, which yields the red retry prompt and a
            // voice tip.
            if (string.IsNullOrEmpty(itemtext.Trim())) {
                itemtext = "<color=red>再拍一次试试</color>";
                EffectSound.PlaySound(SoundName.ShuiGuoPai_Tip01, false);
            }
        } else {
            // Any non-zero error code shows the red not-recognized text.
            itemtext = "<color=red>未能识别</color>";
        }

        // Hides any model left by an earlier result before a new one is chosen.
        HideAllFruits();

        // The displayed text, including the rich-text prompts, is the lookup key; when it matches
        // no fruit, the default panel is shown.
        Friut friut = FriutsManager.Instance.GetFruit(itemtext);
        if (friut != null) {
            mfriut = friut;
            ShowNewPanel(friut);
            ShowFriut(friut);
            // The 0.2 s delay lets the panel switch and any find-new tip happen before the names
            // are spoken.
            LeanTween.delayedCall(0.2f, () => {
                PlayFriutAudio(friut);
            });
        } else {
            mfriut = null;
            ShowNormalPanel(itemtext);
            // For an unmatched tag, a sound clip named after the tag text is requested.
            EffectSound.PlaySound("Sounds/friuts/objects_Name/" + itemtext, false);
        }

        // 得分
        if (!itemtext.Contains("未能识别")) {
            // The retry prompt also scores a point; only the non-zero error path is excluded.
            ScoreManager.Instance.AddScore(1);
            RefreshLevelAndLevelName();
        }
    }

    /// <summary>
    /// Shows the tag or prompt text on the default panel and clears the fruit name labels.
    /// </summary>
    private void ShowNormalPanel(string itemtext) {
        panelNew.SetActive(false);
        panelNoraml.SetActive(true);
        textResult.text = itemtext;
        textFriutName.text = string.Empty;
        textFriutEngName.text = string.Empty;
    }
    private void ShowNewPanel(Friut friut) {
        panelNew.SetActive(true);
        panelNoraml.SetActive(false);
        textResult.text = string.Empty;
        textFriutName.text = friut.name1;
        textFriutEngName.text = friut.nameEng;
        // The find-new tip opens only for a fruit that has a 3D model and is not yet activated.
        // The check runs before ActivateOrAddFriut marks the fruit, so the tip shows on its first
        // activation.
        if (!FriutsManager.Instance.HasActivatedFriut(friut) 
            && !string.IsNullOrEmpty(friut.modelpath)) {
            UITipFindNewFriut.OpenUI(new object[] { friut, rawImage });
        }

        // 水果 已点亮 放进图鉴
        FriutsManager.Instance.ActivateOrAddFriut(friut);
    }

    /// <summary>
    /// Captures a frame through the plugin and shows it on rawImageStatic as a snapshot; the
    /// shutter button stays hidden until the shrink begins.
    /// </summary>
    public void ClickTakePhoto(GameObject obj){
        Texture2D t2d = Singleton<PluginImportManage>.Instance.SKEyeSDKPhotograph();
        EffectSound.PlaySound(SoundName.taskcamera_kuaimen3, false);
        btnClickTakePhoto.gameObject.SetActive(false);
        rawImageStatic.texture = t2d;
        rawImageStatic.gameObject.SetActive(true);

        // After 0.8 s the snapshot shrinks to 10% over 0.5 s. On completion its scale is reset to
        // one, so the next shot starts full size. The shutter button returns as the shrink starts.
        LeanTween.delayedCall(0.8f, ()=> {
            LeanTween.scale(rawImageStatic.gameObject, new Vector3(0.1f, 0.1f, 1f), 0.5f).setOnComplete(() =>
                {
                    rawImageStatic.transform.localScale = Vector3.one;
                    rawImageStatic.gameObject.SetActive(false);
                });
            btnClickTakePhoto.gameObject.SetActive(true);
        });
    }

    public void ClickClose(GameObject obj){
        // Stops the webcam before the panel is closed.
        Singleton<WebCameraImg>.Instance.StopWebCamera();
        CloseUI();
    }

    public void ClickMaMaTalk(GameObject obj){
        PlayMaMaTalk(mfriut);
    }

    public void ClickSpeekFriut(GameObject obj) {
        PlayFriutAudio(mfriut);
    }

    public void ClickMyFriutsBag(GameObject obj) {
        // Runs the same close path as the close button (webcam stop, panel close), then opens the
        // fruit bag.
        ClickClose(base.gameObject);
        UIFriutsBag.OpenUI();
    }

    #region 合成3D在渲染到Image上
    private void Load3DMode() {
        // 加载  FriutsForFindNew 作为载体
        if (FriutsForFindNewUIObj == null) {
            FriutsForFindNewUIObj = ResourceManagerEx.LoadPrefabInst("UI/Friut/FriutsForFindNewUI");

            // 1024×1024 colour target with a 24-bit depth buffer; the null check keeps it to one
            // per carrier, and OnDestroy frees it.
            RenderTexture renderTexture = new RenderTexture(1024, 1024, 24);
            FriutsForFindNewUIObj.GetComponent<Camera>().targetTexture = renderTexture;// 相机拍摄目标以renderTexture贴图形式显示

            rawImage.texture = renderTexture;
        }
    }

    private void HideAllFruits() {
        // Hides every direct child of the carrier; nested children keep their own active state.
        int height = (int)FriutsForFindNewUIObj.transform.childCount;
        for (Int64 j = 0; j < height; j++) {
            Transform trans = FriutsForFindNewUIObj.transform.GetChild((int)j);
            trans.gameObject.SetActive(false);
        }
    }

    private void ShowFriut(Friut friut) {
        if (friut == null) {
            return;
        }
        // 取消动画
        if (descr != null) {
            LeanTween.cancel(descr.id);
            descr = null;
        }

        // The sprite is used only when there is no model path but there is an image path.
        // Otherwise the model branch runs, and it shows nothing if no child matches modelpath.
        if (string.IsNullOrEmpty(friut.modelpath) && !string.IsNullOrEmpty(friut.imagepath)) {
            rawImage.gameObject.SetActive(false);
            image.gameObject.SetActive(true);
            // Cleared so the previous fruit's sprite is not shown while the new one loads.
            image.sprite = null;
            LuaHelper.GetResManager().LoadAssetSync(
                new string[] { "UI/Camera/Textures/Friuts/" + friut.imagepath },
                new Type[] { typeof(Sprite) },
                (UnityEngine.Object[] resArr) => {
                    image.sprite = (Sprite)resArr[0];
                }
            );
        } else {
            Transform trans = FriutsForFindNewUIObj.transform.Find(friut.modelpath);
            if (trans != null) {
                trans.gameObject.SetActive(true);
                // Two full turns every 3 seconds, looping forever (-1). The descriptor is kept so
                // the next ShowFriut and OnDestroy can cancel it.
                descr = LeanTween.rotateY(trans.gameObject, trans.rotation.eulerAngles.y + 360 + 360, 3)
                    .setLoopCount(-1);

                rawImage.gameObject.SetActive(true);
                image.gameObject.SetActive(false);
            }
        }

        textFriutPinYin.text = friut.namepinyin;
    }

    /// <summary>
    /// Handle of the current spin tween, or null when no model is spinning.
    /// </summary>
    private LTDescr descr = null;
    #endregion

    /// <summary>
    /// 识别后的中文名字，和英文名字。
    /// </summary>
    /// <param name="friut"></param>
    private void PlayFriutAudio(Friut friut) {
        if (friut == null) {
            return;
        }

        // Plays the Chinese name clip, then waits its length plus 0.5 s before the English clip;
        // for example, a 1.2 s clip starts the English one at 1.7 s.
        AudioClip ac = EffectSound.PlaySound(friut.audiopath, false);

        LeanTween.delayedCall(ac.length+0.5f, () => {
            EffectSound.PlaySound(friut.audioengpath, false);
        });

    }

    /// <summary>
    /// 妈妈讲解
    /// </summary>
    /// <param name="friut"></param>
    private void PlayMaMaTalk(Friut friut) {
        if (friut == null) {
            return;
        }

        // The clip path is built from the fruit's trimmed name plus the Introduce suffix.
        EffectSound.PlaySound("Sounds/friuts/fruit_Introduce/" + friut.name.Trim() + "Introduce", false);
    }

    /// <summary>
    /// Parses a JSON reply whose ret field is the string "true" when camera access is granted.
    /// Otherwise it shows the AccessText label with a message asking the user to enable the
    /// permission in settings.
    /// </summary>
    void cbFun(string str){
        var img = transform.Find("MidPanel/AccessText");
        Debug.Log(str);
        LitJson.JsonData aaa = LitJson.JsonMapper.ToObject(str);
        string ret = (string)aaa["ret"];
        if(string.Equals(ret,"true"))
            img.gameObject.SetActive(false);
        else{
            img.gameObject.SetActive(true);
            img.GetComponent<Text>().text = "没有获取相机权限，无法正常使用识别功能，请到手机设置里的“应用程序”中开启。";
        }
    }
}
