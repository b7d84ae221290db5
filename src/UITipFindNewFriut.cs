/*
 * Popup announcing a found fruit. OpenUI creates the panel and stores the arguments, and Start
 * later reads them as a Friut and a source RawImage to fill in the name and picture.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITipFindNewFriut : UIBase
{
    static string strPath = "UI/PhotoCenter/UITipFindNewFriut";

    private Friut friut;

    public Button btnOK;

    public Text textCom;

    public Image image;

    public RawImage rawimage;

    public static void OpenUI(object[] argDict)
    {
        UITipFindNewFriut scrip = LuaFramework.LuaHelper.GetPanelManager().CreatePanel(strPath).GetComponentInChildren<UITipFindNewFriut>();
        // Start reads these later, so argDict must hold a Friut at index 0 and a RawImage at index
        // 1.
        scrip.uibaseParams = argDict;
    }

    public static void CloseUI()
    {
        LuaFramework.LuaHelper.GetPanelManager().ClosePanel(strPath);

    }

    // Use this for initialization
    void Start()
    {
        Utility.AddButtonOnClick(btnOK, ClickClose);
        friut = uibaseParams[0] as Friut;
        RawImage source = uibaseParams[1] as RawImage;
        textCom.text = friut.name;
        rawimage.texture = source.texture;
        // A non-empty modelpath shows the copied texture. Otherwise the static image is shown and
        // its sprite is loaded from the fruit's imagepath.
        if (!string.IsNullOrEmpty(friut.modelpath))
        {
            rawimage.gameObject.SetActive(true);
            image.gameObject.SetActive(false);
        }
        else
        {
            rawimage.gameObject.SetActive(false);
            image.gameObject.SetActive(true);
            // Cleared so that no earlier sprite shows before the load callback assigns the new
            // one.
            image.sprite = null;
            LuaFramework.LuaHelper.GetResManager().LoadAssetSync(new[] { "UI/Camera/Textures/Friuts/" + friut.imagepath }, new[] { typeof(Sprite) }, (resArr) =>
            {
                image.sprite = resArr[0] as Sprite;
            });
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
    }

    public void ClickClose(GameObject o)
    {
        CloseUI();
    }
}
