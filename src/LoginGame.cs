/*
 * Game entry button that either shows an intro panel or goes straight to the Loading scene, after
 * storing its game type in GlobalHelper.EGameType. Whether the intro shows is kept per button in
 * PlayerPrefs under "IsShow" + object name + "Info", with 1 (show) as the default, and SetUp
 * writes the same key from toggle names. On the panel, YES loads the game and NO closes it; both
 * store 0 when the toggle is off, so later clicks skip the intro.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoginGame : MonoBehaviour
{
    public string m_strGameName = "游戏名称";
    public string m_strGameInfo = "游戏简介";
    private GameObject m_oGameInfo;
    private GameObject m_oInGame;
    private GameObject m_oReBut;
    private string isShowInfo;
    private Toggle m_Toggle;
    private bool m_bIsShowInfo;
    private Button m_But;
    public AttTypeDefine.EGameType m_eGameType = AttTypeDefine.EGameType.Piano;
    private bool m_bFirst = true;   //第一次点击为true 之后都是false

    void Awake()
    {
        //显示游戏名称
        GlobalHelper.FindGameObjectWithName(gameObject, "GameName").GetComponent<Text>().text = m_strGameName;
        //简介
        m_oGameInfo = GlobalHelper.FindGameObjectWithName(gameObject, "GameInfo");
        // Needs children named GameName and GameInfo, with GameMessage and Toggle under GameInfo;
        // if one is missing, GetComponent on the null result throws.
        GlobalHelper.FindGameObjectWithName(m_oGameInfo, "GameMessage").GetComponent<Text>().text = m_strGameInfo;
        m_oGameInfo.SetActive(false);
        m_Toggle = GlobalHelper.FindGameObjectWithName(m_oGameInfo, "Toggle").GetComponent<Toggle>();
        m_But = gameObject.GetComponent<Button>();
        m_But.onClick.AddListener(delegate()
        {
            ShowInfo();
        });
    }
    void Start ()
    {
        //显示简介判断
        isShowInfo = "IsShow" + gameObject.name + "Info";
        // A key missing on first run is created as 1, so the intro shows by default.
        if (PlayerPrefs.HasKey(isShowInfo))
        {
            if (PlayerPrefs.GetInt(isShowInfo) == 0)
            {
                m_bIsShowInfo = false;
            }
            else
            {
                m_bIsShowInfo = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt(isShowInfo, 1);
            m_bIsShowInfo = true;
        }
    }

    // ui中按钮的点击事件
    //若要求显示简介 则弹出简介框 否则  传入游戏类型 进入玩游戏界面
    private void ShowInfo()
    {
        //获取本地存储
        if (PlayerPrefs.GetInt(isShowInfo) == 0)
        {
            m_bIsShowInfo = false;
        }
        else
        {
            m_bIsShowInfo = true;
        }
        
        // The pref is read again on every click, so values saved from SetUp apply without
        // reloading the scene.
        if (m_bIsShowInfo)
        {
            m_oGameInfo.SetActive(true);
            // The entry button stays disabled while the panel is up, and YES or NO turns it back
            // on.
            m_But.interactable = false;
            // YES and NO listeners are added only on the first open; adding them on every open
            // would stack duplicate handlers.
            if (m_bFirst)
            {
                //按钮的响应事件
                m_oInGame = GlobalHelper.FindGameObjectWithName(m_oGameInfo, "YES");
                m_oInGame.GetComponent<Button>().onClick.AddListener(delegate()
                {
                    InGame(m_eGameType);
                });
                m_oReBut = GlobalHelper.FindGameObjectWithName(m_oGameInfo, "NO");
                m_oReBut.GetComponent<Button>().onClick.AddListener(delegate()
                {
                    ReGame();
                });
                m_bFirst = false;
            }
        }
        else
        {
            GlobalHelper.EGameType = m_eGameType;
            SceneManager.LoadScene("Loading");
        }
    }

    //进入pain游戏界面
    private void InGame(AttTypeDefine.EGameType type)
    {
        // A checked toggle leaves the pref as it is; an unchecked one hides this intro from then
        // on.
        if (m_Toggle.isOn)
        {
        }
        else
        {
            PlayerPrefs.SetInt(isShowInfo, 0);
            m_bIsShowInfo = false;        //用于在不退出场景的时候的判断
        }
        m_But.interactable = true;

        GlobalHelper.EGameType = type;
        SceneManager.LoadScene("Loading");
    }

    //取消弹出框
    private void ReGame()
    {
        if (m_Toggle.isOn)
        {
        }
        else
        {
            PlayerPrefs.SetInt(isShowInfo, 0);
            m_bIsShowInfo = false;
        }
        m_But.interactable = true;
        m_oGameInfo.SetActive(false);
    }
}
