using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;

public class Game1 : MonoBehaviour {

	public static bool isStart = false;

	public static bool isSong = false;

	private Sprite m_sNormal;

	private Sprite m_sPressed;

	public float m_fSphereSpeed = 200f;

	[Range(80,125)]
	public float m_fSphereBetween = 200f;

	protected Transform m_oPianoKey;

	protected RectTransform[] tran;

	public GameObject m_oMusicTab;

	private GameObject m_oCountDown;

	/// <summary>
	/// Static and shared by every script. Index 0 is always the lowest falling ball, the one a key
	/// press is checked against.
	/// </summary>
	public static List<Transform> SphereList = new List<Transform>();

	/// <summary>
	/// One start position per key child, in sibling order; GetSong indexes it by digit minus '1'.
	/// </summary>
	public static Vector3[] m_vStartPos;

	private GameObject NowSong;

	private GetSong getsong;

	private bool m_bIsNotFirst;
	private string Name0;
	private string MusicScore;
	private bool isFinal;

	/// <summary>
	/// Threshold on the ball's world y. The test below compares y + 1.2 with it, so a hit needs y
	/// &lt;= -2.4.
	/// </summary>
	private float isCanDead = -1.2f;
	private bool m_bIsDown;
	private bool m_bIsHolding;

	void Start () 
	{
		m_oPianoKey = GlobalHelper.FindGameObjectWithName(gameObject,"Key").transform;
		int childCount = m_oPianoKey.childCount;
		tran = new RectTransform[childCount];
		m_vStartPos = new Vector3[childCount];
		for (int i = 0; i < childCount; i++)
		{
			tran[i] = m_oPianoKey.GetChild(i) as RectTransform;
			GameObject value = tran[i].gameObject;
			// Entering a key while the pointer is held also plays it, so a finger can slide across
			// keys.
			EventTriggerListener.Get(value).onEnter = Btn_Key;
			EventTriggerListener.Get(value).onDown = OnDown;
			EventTriggerListener.Get(value).onExit = OnExit;
			m_vStartPos[i] = new Vector3(tran[i].position.x, tran[i].position.y, 0f);
		}

		m_oCountDown = UnityEngine.Object.Instantiate(LuaHelper.GetResManager().LoadAssetSync(new string[] { "UI/NewPiano/CountDown" })[0]) as GameObject;
		m_oCountDown.transform.SetParent(transform);
		m_oCountDown.transform.localScale = Vector3.one;
		m_oCountDown.transform.localPosition = new Vector3(0f, 0f, 0f);
		m_oCountDown.SetActive(false);

		m_sNormal = LuaHelper.GetResManager().LoadAssetSync(new string[] { "UI/NewPiano/Sprite/Normal" }, new Type[] { typeof(Sprite) })[0] as Sprite;
		m_sPressed = LuaHelper.GetResManager().LoadAssetSync(new string[] { "UI/NewPiano/Sprite/Pressed" }, new Type[] { typeof(Sprite) })[0] as Sprite;
		LuaHelper.GetSoundManager().StopBackSound();
		Transform closeTrans = base.transform.parent.Find("Close");
		EventTriggerListener.Get(closeTrans.gameObject).onClick = delegate (GameObject go)
		{
			GlobalHelper.EGameType = AttTypeDefine.EGameType.Login;
			PianoGame.CloseUI();
		};
	}

	private void OnDown(GameObject obj)
	{
		// Set before Btn_Key, which ignores keys while no press is active.
		m_bIsDown = true;
		Btn_Key(obj);
	}

	private void OnExit(GameObject obj)
	{
		obj.GetComponent<Image>().sprite = m_sNormal;
	}

	private void Update()
	{
		// Any release clears the held state, so sliding onto a key afterwards plays nothing.
		if (Input.GetMouseButtonUp(0))
		{
			m_bIsDown = false;
		}
	}

	private void Btn_Key(GameObject obj)
	{
		if (m_bIsDown)
		{
			// The audio path is the dial's current sound set number, then the key's object name.
			AudioMgr.PlayeAudio(obj, AttTypeDefine.EAudioType.Audio_Keyboard, ((int)TurnTable.m_oNowGame).ToString() + "/" + obj.name, -1f, false);
			Image component = obj.GetComponent<Image>();
			component.sprite = m_sPressed;
			if (isSong)
			{
				Name0 = SphereList[0].gameObject.name;
				float y = SphereList[0].position.y;
				// Counts as a hit only when the front ball is low enough and its name equals the
				// key's name.
				if (y - -1.2f <= this.isCanDead && Name0 == obj.name && !m_bIsHolding)
				{
					StartCoroutine(SphereDead());
				}
			}
		}
	}

	private IEnumerator SphereDead()
	{
		Transform target = SphereList[0];
		// Stops the fall while the hit ball is removed.
		Game1.isStart = false;
		SphereTranslate sphere = target.gameObject.GetComponent<SphereTranslate>();
		sphere.m_bChange = false;
		isFinal = sphere.m_bFinal;
		// If this is the only ball and the song is not over, the ball is hidden until the next one
		// spawns, then shown again before being despawned.
		if (SphereList.Count == 1 && isSong&&!isFinal)
		{
			m_bIsHolding = true;
			Image image = target.gameObject.GetComponent<Image>();
			image.color -= new Color(0, 0, 0, 1);
			yield return new WaitUntil(() => (1 < SphereList.Count));
			m_bIsHolding = false;
			Image image2 = target.gameObject.GetComponent<Image>();
			image2.color += new Color(0, 0, 0, 1);
		}
		// Removing index 0 moves the next ball to the front for later key checks.
		SphereList.Remove(target);
		GlobalHelper.SpherePool.Despawn(target);
		SphereTranslateMgr.StartDrop();
		isStart = true;
		if (isFinal)
		{
			isSong = false;
			AudioMgr.PlayeAudio(NowSong, AttTypeDefine.EAudioType.Audio_Finish, "Finish", -1f, false);
		}
	}

	public void ShowMusicTab()
	{
		m_oMusicTab.SetActive(true);
		GlobalHelper.IsTurn = false;
	}

	public void Btn_Music(GameObject obj)
	{
		m_oMusicTab.SetActive(false);
		GlobalHelper.IsTurn = true;
		isSong = false;
		m_bIsHolding = false;
		SphereTranslateMgr.StartDrop();
		// Clears the previous song's object and balls before starting another; skipped on the
		// first choice.
		if (m_bIsNotFirst)
		{
			Game1.isStart = false;
			UnityEngine.Object.Destroy(NowSong);
			for (int i = 0; i < SphereList.Count; i++)
			{
				GlobalHelper.SpherePool.Despawn(SphereList[i]);
			}
			SphereList.Clear();
		}
		m_bIsNotFirst = true;
		// Button names are their index into ReaderInfo.Scorelist, set in MusicTab.
		int num = int.Parse(obj.name);
		SaveSong(ReaderInfo.Scorelist[num].score);
	}

	public void SaveSong(string musicscore)
	{
		MusicScore = musicscore;
		NowSong = new GameObject("NewMusic");
		InstantiateCount(NowSong);
	}

	private void InstantiateCount(GameObject obj)
	{
		m_oCountDown.SetActive(true);
		AudioMgr.PlayeAudio(m_oCountDown, AttTypeDefine.EAudioType.Audio_CountDown, "CountDown", -1f, false);
		GlobalHelper.Event.SetActive(false);
		GlobalHelper.IsTurn = false;
		StartCoroutine(Waittime(obj));
	}

	private IEnumerator Waittime(GameObject obj)
	{
		// Waits until isSong becomes true, set from outside this class, before balls start
		// spawning.
		yield return new WaitUntil(() => isSong);
		Game1.isStart = true;
		getsong = obj.AddComponent<GetSong>();
		getsong.m_strSong = MusicScore;
		getsong.OnStart();
		GlobalHelper.Event.SetActive(true);
		GlobalHelper.IsTurn = true;
	}

	/// <summary>
	/// Same cleanup as changing songs, so no ball outlives the panel.
	/// </summary>
	private void OnDisable()
	{
		if (m_bIsNotFirst)
		{
			UnityEngine.Object.Destroy(NowSong);
			for (int i = 0; i < SphereList.Count; i++)
			{
				GlobalHelper.SpherePool.Despawn(SphereList[i]);
			}
			SphereList.Clear();
		}
		isSong = false;
		m_bIsHolding = false;
	}
}
