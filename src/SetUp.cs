/*
 * Settings dialog, opened by m_BICO, for background volume and for whether each game's intro
 * shows. While it is open, Update copies the scrollbar value into the background AudioSource every
 * frame. Save writes one PlayerPrefs key per toggle and closes the dialog; cancel only closes it.
 * Binding the listeners and collecting the toggles happen only on the first open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SetUp : MonoBehaviour
{
    public Button m_BICO;
    public GameObject m_back;
    public Button m_BYES;
    public Button m_BNO;  
    private bool m_bAlter = false;
    private bool IsFirst = true;
    private Toggle[] m_toggle;
    private int count;

    public Scrollbar Scrollbar;

    // Use this for initialization
    void Awake ()
    {
        // Deleting this key makes LoginGame.Start create it again as 1, so the intro for the
        // object named Piano shows again.
        PlayerPrefs.DeleteKey("IsShowPianoInfo");
        m_back.SetActive(false);
        m_BICO.onClick.AddListener(delegate () { ShowAlter(); });
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (m_bAlter)
        {
            GlobalHelper.backGround.volume = Scrollbar.value;
        }       
    }   

    //点击保存按钮的响应事件 存储各游戏是否显示简介
    private void SaveAlter()
    {
        m_BICO.interactable = true;
        m_bAlter = false;
        for (int i = 0; i < count; i++)
        {
            if (m_toggle[i].isOn)
            {
                // Toggle names must match LoginGame object names, because both build the key
                // "IsShow" + name + "Info"; a toggle named Piano writes IsShowPianoInfo.
                PlayerPrefs.SetInt("IsShow" + m_toggle[i].name + "Info", 1);
            }
            else
            {
                PlayerPrefs.SetInt("IsShow" + m_toggle[i].name + "Info", 0);
            }
        }
        m_back.SetActive(false);
    }

    //点击初始按钮的响应事件
    //停止滑动条变化 弹出框消失
    private void CancelAlter()
    {
        m_BICO.interactable = true;
        m_bAlter = false;
        m_back.SetActive(false);
    }

    //ui界面的设置按钮的响应事件
    //弹出选择框
    //给保存键和取消键绑定事件
    private void ShowAlter()
    {
        m_back.SetActive(true);
        m_BICO.interactable = false;
        m_bAlter = true;
        if (IsFirst)
        {
            Scrollbar.value = GlobalHelper.backGround.volume;
            //按钮响应事件
            m_BYES.onClick.AddListener(delegate ()
            {
                SaveAlter();
            });
            m_BNO.onClick.AddListener(delegate ()
            {
                CancelAlter();
            });

            // Each direct child of the Game object is expected to carry a Toggle, and count is
            // fixed on the first open.
            Transform parent = GlobalHelper.FindGameObjectWithName(m_back, "Game").transform;
            count = (int)parent.childCount;
            m_toggle = new Toggle[count];
            for (int i = 0; i < count; i++)
            {
                m_toggle[i] = parent.GetChild(i).GetComponent<Toggle>();
            }
            IsFirst = false;
        }     
    }

}
