using UnityEngine;
using LuaFramework;

public class TurnTable : MonoBehaviour
{
    public float turnspeed = 70f;

    public static AttTypeDefine.EPianoGameType m_oNowGame;

    private AttTypeDefine.EPianoGameType m_oNextGame;

    private Vector3 pos;

    private Vector3 Beginpos;

    private Vector3 Lastpos;

    private Vector3 Firstrotation;

    private float Nowrotation;

    private Vector3 basepoint;

    private Vector3 Begin;

    private int change;

	private float m_fRadius;

    private bool b = true;
    private bool m_bAllkey;

    /// <summary>
    /// Per-touch flag by touch index. More than ten touches at once would overflow this array.
    /// </summary>
    private bool[] m_bCanJoy = new bool[10];

    private Camera cam;

    private void Awake()
    {
        this.transform.rotation = Quaternion.identity;
        cam = LuaHelper.GetPanelManager().GetUICamera();
        // Half the dial's width in world units, using the same divide-by-100 scale as basepoint.
        m_fRadius = base.gameObject.GetComponent<RectTransform>().rect.width / 2f / 100f;
        m_oNowGame = AttTypeDefine.EPianoGameType.eGame1;
        // Dial centre in world units: 540 UI units up, divided by 100.
        basepoint=new Vector3(0f,540f,0f)/100f;
    }
    private void Update()
    {
        // Only touch input drives the dial. MouseController is not called here.
        if (GlobalHelper.IsTurn)
        {
            TouchController();
        }
    }

    private void MouseController()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Firstrotation = base.transform.rotation.eulerAngles;
            pos = new Vector3(cam.ScreenToWorldPoint(Input.mousePosition).x, cam.ScreenToWorldPoint(Input.mousePosition).y, 0f);
            Beginpos = pos;
			float num = Vector3.Distance(pos, basepoint);
            // A drag only counts when it starts on the ring between 25% and 87% of the radius from
            // the centre.
            if (num <= 0.87*m_fRadius && num >= 0.25*m_fRadius)
            {
                m_bAllkey = true;
            }
            Begin = pos - base.transform.position;
            Lastpos = Beginpos;
        }
        else if (Input.GetMouseButton(0) && m_bAllkey)
        {
            Removed();
        }
        else if (Input.GetMouseButtonUp(0) && m_bAllkey)
        {
            FixPostion();
            SwitchUI();
            b = true;
            m_bAllkey = false;
        }
    }

    private void TouchController()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.touches[i];
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    m_bCanJoy[i] = false;
                    Firstrotation = base.transform.rotation.eulerAngles;
                    // Uses Input.mousePosition rather than touch.position, so the drag follows the
                    // pointer position Unity reports, not this touch's own position.
                    pos = new Vector3(cam.ScreenToWorldPoint(Input.mousePosition).x, cam.ScreenToWorldPoint(Input.mousePosition).y, 0f);
                    Beginpos = pos;
					float num = Vector3.Distance(pos, basepoint);
                    if (num <= 0.87*m_fRadius && num >= 0.25*m_fRadius)
                    {
                        m_bCanJoy[i] = true;
                    }
                    Begin = pos - base.transform.position;
                    Lastpos = Beginpos;
                    break;
                case TouchPhase.Moved:
                    if (!m_bCanJoy[i])
                    {
                        // Return, not continue, so one touch outside the ring stops the loop and
                        // later touches this frame go unhandled.
                        return;
                    }
                    Removed();
                    break;
                case TouchPhase.Ended:
                    if (!m_bCanJoy[i])
                    {
                        return;
                    }
                    FixPostion();
                    SwitchUI();
                    b = true;
                    break;
                case TouchPhase.Canceled:
                    if (!m_bCanJoy[i])
                    {
                        return;
                    }
                    break;
                case TouchPhase.Stationary:
                    if (!m_bCanJoy[i])
                    {
                        return;
                    }
                    break;
            }
        }
    }

    private void Removed()
    {
        pos = new Vector3(cam.ScreenToWorldPoint(Input.mousePosition).x, cam.ScreenToWorldPoint(Input.mousePosition).y, 0f);
        // Rotation is proportional to horizontal movement since the last frame times turnspeed;
        // the direction follows which side of the start point the pointer is on.
        if (Beginpos.x > pos.x && pos != Lastpos)
        {
            base.transform.Rotate(new Vector3(0f, 0f, -1f), this.turnspeed * (Lastpos.x - pos.x), Space.World);
        }
        if (this.Beginpos.x < pos.x && pos != this.Lastpos)
        {
            base.transform.Rotate(new Vector3(0f, 0f, 1f), this.turnspeed * (pos.x - this.Lastpos.x), Space.World);
        }
        Lastpos = pos;
        Nowrotation = base.transform.rotation.eulerAngles.z;
        // Sorts the dial angle into quarters centred on 0, 90, 180 and 270 degrees. An angle of
        // exactly 45, 135, 225 or 315 keeps the previous value.
        if (Nowrotation < 45f || Nowrotation > 315f)
        {
            change = 0;
            return;
        }
        if (Nowrotation > 45f && Nowrotation < 135f)
        {
            change = 1;
            return;
        }
        if (Nowrotation > 135f && Nowrotation < 225f)
        {
            change = 2;
            return;
        }
        if (Nowrotation > 225f && Nowrotation < 315f)
        {
            change = 3;
        }
    }

    private void FixPostion()
    {
        // A tap that started more than 45° away from straight down, and did not move the dial,
        // turns it one step toward the tapped side. b = false then skips the snapping below.
        float circleAngle = Vector3.Angle(new Vector3(0f, -1f, 0f), this.Begin);
        if (circleAngle > 45f && this.Beginpos.x > 0f)
        {
            if (this.transform.rotation.eulerAngles.z == this.Firstrotation.z)
            {
                base.transform.rotation *= Quaternion.Euler(0f, 0f, -90f);
                this.b = false;
            }
        }
        if (circleAngle > 45f && this.Beginpos.x < 0f)
        {
            if (this.transform.rotation.eulerAngles.z == this.Firstrotation.z)
            {
                base.transform.rotation *= Quaternion.Euler(0f, 0f, 90f);
                this.b = false;
            }
        }
        // Otherwise the dial snaps to the nearest quarter, as worked out in Removed.
        if (this.b)
        {
            switch (this.change)
            {
                case 0:
                    base.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    return;
                case 1:
                    base.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
                    return;
                case 2:
                    base.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                    return;
                case 3:
                    base.transform.rotation = Quaternion.Euler(0f, 0f, 270f);
                    break;
                default:
                    return;
            }
        }
    }

    private void SwitchUI()
    {
        float angle = this.gameObject.transform.rotation.eulerAngles.z;
        // Allows 1 degree of tolerance around each quarter. 90 degrees is game 4 and 270 is game
        // 2, so the games run opposite to the rotation.
        if (angle < 1f || angle > 359f)
        {
            this.m_oNextGame = AttTypeDefine.EPianoGameType.eGame1;
        }
        else if (angle < 271f && angle > 269f)
        {
            this.m_oNextGame = AttTypeDefine.EPianoGameType.eGame2;
        }
        else if (angle < 181f && angle > 179f)
        {
            this.m_oNextGame = AttTypeDefine.EPianoGameType.eGame3;
        }
        else if (angle < 91f && angle > 89f)
        {
            this.m_oNextGame = AttTypeDefine.EPianoGameType.eGame4;
        }
        else
        {
            Debug.LogErrorFormat("error", new object[0]);
        }
        // The switch sound plays only when the selected set actually changes.
        if (this.m_oNextGame != TurnTable.m_oNowGame)
        {
            AudioMgr.PlayeAudio(gameObject, AttTypeDefine.EAudioType.Audio_Switch, "Switch", -1f, false);
            TurnTable.m_oNowGame = this.m_oNextGame;
        }
    }
}
