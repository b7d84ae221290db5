using UnityEngine;
using UnityEngine.UI;
using LuaFramework;

public class MusicTab : MonoBehaviour
{
    public Button m_butClose;

    public GridLayoutGroup m_Grid;

    private void Awake()
    {
        int count = ReaderInfo.Scorelist.Count;
        for (int i = 0; i < count; i++)
        {
            ScoreInfo scoreInfo = ReaderInfo.Scorelist[i];
            // One button per score entry. Its name is set to the index, which Btn_Music parses.
            GameObject gameObject = Object.Instantiate<GameObject>(LuaHelper.GetResManager().LoadAssetSync(new string[] { "UI/NewPiano/MusicBut" })[0] as GameObject);
            gameObject.transform.SetParent(m_Grid.transform);
            gameObject.GetComponent<Button>().onClick.AddListener(delegate
            {
                GlobalHelper.MainGame.Btn_Music(gameObject);
            });
            gameObject.transform.Find("Name").GetComponent<Text>().text = scoreInfo.name;
            gameObject.name = i.ToString();
        }
        SetGridHeight(count);
        m_butClose.onClick.AddListener(delegate
        {
            CloseTab();
        });
        // The tab starts hidden and is shown by ShowMusicTab.
        CloseTab();
    }

    private void CloseTab()
    {
        this.gameObject.SetActive(false);
        GlobalHelper.IsTurn = true;
    }

    /// <summary>
    /// Buttons fill two rows, so the number of columns is Count / 2 rounded up. With 5 songs that
    /// gives 3 columns.
    /// </summary>
    public void SetGridHeight(int Count)
    {
        int num;
        if (Count % 2 == 0)
        {
            num = Count / 2;
        }
        else
        {
            num = Count / 2 + 1;
        }
        // Width is columns × cell width + gaps + 3, never less than 900. The height is left
        // unchanged.
        float num2 = (float)num * this.m_Grid.cellSize.x + (float)(num - 1) * this.m_Grid.spacing.x + 3f;
        if (num2 < 900f)
        {
            num2 = 900f;
        }
        this.m_Grid.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, num2);
        this.m_Grid.transform.localPosition = new Vector3(450f, 0f, 0f);
    }
}
