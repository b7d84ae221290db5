using UnityEngine;
using UnityEngine.UI;
using LuaFramework;

public class SphereTranslate : MonoBehaviour
{
	private float Speed;

	[HideInInspector]
	public float m_fNowTime;
	[HideInInspector]
	public bool m_b_;
	[HideInInspector]
	public bool m_bFinal;
	[HideInInspector]
	public bool m_bDead;
	[HideInInspector]
	public bool m_bChange;
	private Vector2 m_vLenght;
	private Sprite m_sOrg;
	private Sprite m_sNew;
	private Image m_image;

	private void Awake()
	{
		// The inspector speed is divided by 100, so 200 gives 2 world units per second.
		Speed = GlobalHelper.MainGame.m_fSphereSpeed / 100f;
		// Looks up sprites by the object's name; the alternate sprite's path repeats the name
		// twice.
		m_sOrg = (LuaHelper.GetResManager().LoadAssetSync(new string[] { "UI/NewPiano/Sprite/" + base.gameObject.name }, new System.Type[] { typeof(Sprite) }))[0] as Sprite;
		m_sNew = (LuaHelper.GetResManager().LoadAssetSync(new string[] { "UI/NewPiano/Sprite/" + base.gameObject.name + base.gameObject.name }, new System.Type[] { typeof(Sprite) }))[0] as Sprite;
		m_vLenght = base.GetComponent<RectTransform>().sizeDelta;
		m_image = base.GetComponent<Image>();
	}

	/// <summary>
	/// Pooled balls are reused, so final flag, size and sprite are reset each time one is enabled.
	/// </summary>
	private void OnEnable()
	{
		m_bFinal = false;
		m_bChange = false;
		base.GetComponent<RectTransform>().sizeDelta = m_vLenght;
		m_image.sprite = m_sOrg;
	}

	public void MyUpdate()
	{
		// Moves down and grows by 0.5 scale per second while it falls.
		base.transform.Translate(0f, -Speed * Time.deltaTime, 0f);
		base.transform.localScale += new Vector3(0.5f * Time.deltaTime, 0.5f * Time.deltaTime, 0f);
	}

	/// <summary>
	/// Counts down one step per call and swaps between the enlarged alternate sprite and the normal
	/// one whenever the count reaches exactly 0.
	/// </summary>
	public void ChangeImage(int time)
	{
		if (m_b_)
		{
			m_fNowTime -= 1f;
			if (this.m_fNowTime == 0f)
			{
				base.transform.localScale = new Vector3(2f, 2f, 2f);
				base.GetComponent<Image>().sprite = this.m_sNew;
				this.m_b_ = false;
				this.m_fNowTime = (float)time;
			}
		}
		else
		{
			this.m_fNowTime -= 1f;
			if (this.m_fNowTime == 0f)
			{
				base.transform.localScale = new Vector3(1f, 1f, 1f);
				base.GetComponent<Image>().sprite = this.m_sOrg;
				this.m_b_ = true;
				this.m_fNowTime = (float)time;
			}
		}
	}
}
