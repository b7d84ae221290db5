/*
 * Fruit bag panel. It pages all active fruits into groups of six and shows one page at a time in a
 * grid, with one indicator per page and left and right arrows. Each tile's RawImage is filled with
 * a render texture from Friut3DTools. Tiles for fruits already on the plate are rebuilt from
 * PlateManager at their slot positions. OpenUI sets the static Instance that the tiles read and
 * CloseUI clears it. Start registers the FRIUT_MOVE_TO_PLATE listener, and OnDestroy removes it,
 * releases the 3D textures and stops the sound.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;
using com.ootii.Messages;

public class UIFriutsBag : MonoBehaviour
{
    public static UIFriutsBag Instance;
    public Button btnClose;
    public HorizontalLayoutGroup HLayoutGroup;
    public GridLayoutGroup GridLayout;

    public ArrayList curFriutArr;

    public UIOpenClose leftArrow;
    public UIOpenClose rightArrow;

    public GameObject panZiObj;

    /// <summary>
    /// Current page, kept between 0 and groupList.Count - 1 by the arrow handlers.
    /// </summary>
    private int groupIndex = 0;
    /// <summary>
    /// List of pages, each an ArrayList of Friut.
    /// </summary>
    private ArrayList groupList;
    private ArrayList bottomHintList = new ArrayList();
    /// <summary>
    /// Tiles of the current page, in the same order as that page's fruits; Add3DFriuts pairs them
    /// by index.
    /// </summary>
    private ArrayList arrayListFriutItem = new ArrayList();

    /// <summary>
    /// Plate slot anchors, indexed by a slot's posIndex.
    /// </summary>
    public RectTransform[] arrayPosPlateFriuts;

    public static void OpenUI()
    {
        GameObject go = LuaHelper.GetPanelManager().CreatePanel("UI/Friut/UIFriutsBag");
        // The component may sit on a child of the created panel.
        Instance = go.GetComponentInChildren<UIFriutsBag>();
    }

    public static void CloseUI()
    {
        LuaHelper.GetPanelManager().ClosePanel("UI/Friut/UIFriutsBag");
        Instance = null;
    }

    // Use this for initialization
    void Start()
    {
        //添加监听
        Utility.AddButtonOnClick(btnClose, ClickClose);
        Utility.AddButtonOnClick(leftArrow.GetComponent<Button>(), ClickLeft);
        Utility.AddButtonOnClick(rightArrow.GetComponent<Button>(), ClickRight);

        ArrayList allFriuts = FriutsManager.Instance.GetAllActiviateFriuts();
        SplitAllFruitsToGroup(allFriuts, 6);
        //init
        AddHint(groupList.Count);
        ClearAllFriutItem();
        // With no fruits there is no page 0, so the grid and textures are skipped.
        if (groupList.Count > 0)
        {
            AddFriutItem(groupList[groupIndex] as ArrayList);
            Add3DFriuts();
        }
        // A single page hides both arrows; otherwise paging starts at page 0 with only the right
        // arrow open.
        if (groupList.Count <= 1)
        {
            leftArrow.gameObject.SetActive(false);
            rightArrow.gameObject.SetActive(false);
        }
        else
        {
            leftArrow.Close();
            rightArrow.Open();
        }
        InitPlate3DFriuts();


        MessageDispatcher.AddListener(Events.FRIUT_MOVE_TO_PLATE, MoveToPlate);

        EffectSound.PlaySound(SoundName.ShuiGuoPai_Tip02, false);
    }

    /// <summary>
    /// The message data is [copy, posIndex] as sent by UIFriutItem; the copy slides to that slot's
    /// anchor in 0.2 seconds.
    /// </summary>
    public void MoveToPlate(IMessage message)
    {
        object[] args = message.Data as object[];
        GameObject gameObj = args[0] as GameObject;
        int posIndex = (int)args[1];
        LTDescr descr = LeanTween.move(gameObj, arrayPosPlateFriuts[posIndex], 0.2f);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.FRIUT_MOVE_TO_PLATE, MoveToPlate);

        Clear3DFriuts();

        EffectSound.StopSound(SoundName.ShuiGuoPai_Tip02);
    }

    /// <summary>
    /// 平均分配所有的水果，类似于Tab分页项
    /// </summary>
    /// <param name="allFriut"></param>
    /// <param name="groupCount"></param>
    private void SplitAllFruitsToGroup(ArrayList allFriut, int groupCount)
    {
        // groupCount must be positive. Example: 14 fruits in groups of 6 give 2 full pages (0 to 5
        // and 6 to 11) and a remainder page holding 12 and 13.
        groupList = new ArrayList();
        int groupTotal = allFriut.Count / groupCount;
        for (int i = 0; i < groupTotal; i++)
        {
            ArrayList subList = new ArrayList();
            for (int j = 0; j < groupCount; j++)
            {
                subList.Add(allFriut[i * groupCount + j]);
            }
            groupList.Add(subList);
        }
        int mod = allFriut.Count % groupCount;
        if (mod > 0)
        {
            ArrayList subList = new ArrayList();
            for (int j = 0; j < mod; j++)
            {
                subList.Add(allFriut[groupTotal * groupCount + j]);
            }
            groupList.Add(subList);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void ClickClose(GameObject obj)
    {
        CloseUI();
        UIPhotoCenter.OpenUI();
    }

    /// <summary>
    /// 点击左键
    /// </summary>
    public void ClickLeft(GameObject obj)
    {
        // Decrements first; on page 0 it clamps back and returns without rebuilding.
        groupIndex--;
        if (groupIndex < 0)
        {
            groupIndex = 0;
            return;
        }
        ShowHint(groupIndex);
        ClearAllFriutItem();
        AddFriutItem(groupList[groupIndex] as ArrayList);
        rightArrow.Open();
        Add3DFriuts();
        if (groupIndex == 0)
        {
            leftArrow.Close();
        }
    }
    /// <summary>
    /// 点击右键
    /// </summary>
    public void ClickRight(GameObject obj)
    {
        // Example: with 3 pages and index 2, the index becomes 3, is clamped back to 2, and
        // nothing is rebuilt.
        groupIndex++;
        if (groupIndex >= groupList.Count)
        {
            groupIndex = groupList.Count - 1;
            return;
        }
        ShowHint(groupIndex);
        ClearAllFriutItem();
        AddFriutItem(groupList[groupIndex] as ArrayList);
        leftArrow.Open();
        Add3DFriuts();
        if (groupIndex == groupList.Count - 1)
        {
            rightArrow.Close();
        }
    }

    /// <summary>
    /// 添加BottomHint
    /// </summary>
    /// <param name="count"></param>
    public void AddHint(int count)
    {
        // Adds one indicator per page and lights only the first.
        GameObject prefab = ResourceManagerEx.LoadPrefab("UI/Friut/UIFriusBagHintBottom");
        for (int i = 0; i < count; i++)
        {
            GameObject go = GameObject.Instantiate(prefab);
            go.transform.SetParent(HLayoutGroup.transform);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            UIFriusBagHintBottom comp = go.GetComponent<UIFriusBagHintBottom>();
            comp.ShowOpen(false);
            bottomHintList.Add(comp);
        }

        if (bottomHintList.Count > 0)
        {
            UIFriusBagHintBottom comp = bottomHintList[0] as UIFriusBagHintBottom;
            comp.ShowOpen(true);
        }
    }

    /// <summary>
    /// index must be a valid page; all indicators are dimmed, then this one is lit.
    /// </summary>
    public void ShowHint(int index)
    {
        foreach (UIFriusBagHintBottom comp in bottomHintList)
        {
            comp.ShowOpen(false);
        }
        UIFriusBagHintBottom myComp = bottomHintList[index] as UIFriusBagHintBottom;
        myComp.ShowOpen(true);
    }

    /// <summary>
    /// 添加水果模板
    /// </summary>
    private void AddFriutItem(ArrayList friutArray)
    {
        GameObject prefab = ResourceManagerEx.LoadPrefab("UI/Friut/UIFriutItem");
        foreach (Friut friut in friutArray)
        {
            GameObject go = GameObject.Instantiate(prefab);
            // SetParent keeps world transform, so local position and scale are reset afterwards.
            go.transform.SetParent(GridLayout.transform);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            UIFriutItem comp = go.GetComponent<UIFriutItem>();
            comp.SetFriut(friut);
            // Gives each tile the plate as its drop target.
            comp.mTargetObject = panZiObj;
            arrayListFriutItem.Add(comp);
        }
    }
    private void ClearAllFriutItem()
    {
        arrayListFriutItem.Clear();

        // Children are collected first because DestroyImmediate removes each one from the child
        // list at once, which would shift indices in the loop.
        ArrayList arrDel = new ArrayList();
        for (int i = 0; i < GridLayout.transform.childCount; i++)
        {
            Transform trans = GridLayout.transform.GetChild(i);
            arrDel.Add(trans.gameObject);
        }
        foreach (GameObject go in arrDel)
        {
            DestroyImmediate(go);
        }
    }

    private void Add3DFriuts()
    {
        ArrayList curFriutArr = groupList[groupIndex] as ArrayList;
        if (curFriutArr != null && curFriutArr.Count > 0)
        {
            for (int i = 0; i < curFriutArr.Count; i++)
            {
                // Relies on AddFriutItem having built the tiles in page order.
                UIFriutItem comp = arrayListFriutItem[i] as UIFriutItem;
                Friut friut = curFriutArr[i] as Friut;
                RenderTexture texture = Friut3DTools.Instance.GetRenderTexture(friut);
                comp.SetRawImageTexture(texture);
            }
        }
    }

    private void Clear3DFriuts()
    {
        Friut3DTools.Instance.Destroy();
    }

    private void InitPlate3DFriuts()
    {
        PlateManager.Instance.CheckFriutListDisappear();

        System.Collections.ICollection collection = PlateManager.Instance.GetAllPlateFriuts();
        GameObject prefab = ResourceManagerEx.LoadPrefab("UI/Friut/UIFriutItem");
        // Each plate fruit becomes a plate tile placed at its slot anchor.
        foreach (FriutDataForPlate fruitData in collection)
        {
            GameObject go = GameObject.Instantiate(prefab);
            Friut friut = FriutsManager.Instance.GetFruit(fruitData.name);
            UIFriutItem comp = go.GetComponent<UIFriutItem>();
            comp.SetFriutForPlate(friut, fruitData);
			comp.SetRawImageTexture(fruitData.GetRenderTexture());

            RectTransform rect = arrayPosPlateFriuts[fruitData.posIndex];
            // Parented without keeping world values, then moved onto the anchor's world position.
            go.transform.SetParent(panZiObj.transform, false);
            go.transform.position = rect.position;
        }
    }
}
