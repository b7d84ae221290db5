/*
 * Drives the home-scene camera: a singleton MonoBehaviour owns a RotateCamera that turns touch
 * drags into orbiting around the current room's pivot, and a CollidCamera that hides and disables
 * whatever enters the camera's trigger. Each To* method switches room by pointing RotateCamera at
 * that room's LookAtInfo, changing the background music and touch mask, and sending an event
 * carrying the room. RotateCamera moves a proxy transform (cameraTran) around the pivot, then
 * copies its position onto this component's transform. Rotation starts disabled in Awake and is
 * first enabled by ToKeTing, which Reset also calls.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds orbit state for one room at a time; its owner must tick Update each frame, and nothing
/// moves until SetLookAtHome has set lookAtInfo.
/// </summary>
public class RotateCamera
{
    LookAtInfos lookAtInfos;

    LookAtInfo  lookAtInfo;

    /// <summary>
    /// Checked by Update and IsMoving; while false, touches are ignored and any leftover drag
    /// inertia is frozen until re-enabled.
    /// </summary>
    public bool enabled = true;

    /// <summary>
    /// Last finger position in screen pixels; Vector2.zero doubles as "no finger down", which lets
    /// the release inertia run and is what IsMoving tests.
    /// </summary>
    public Vector2 beginDragPos = Vector2.zero;

    /// <summary>
    /// Horizontal (x, z) offset of cameraTran from the pivot, captured once per room in InitCamera;
    /// orbiting keeps it fixed and changes only the height.
    /// </summary>
    private Vector2 vecXZ = Vector2.zero;

    /// <summary>
    /// Finger movement since the previous frame in pixels; after release the same value is reused
    /// and shrunk each frame as inertia.
    /// </summary>
    private Vector2 dragDistance = Vector2.zero;

    public RotateCamera()
    {
        // Needs a root-level object named LookAtInfos in the scene at construction, since Find's
        // result is used directly.
        lookAtInfos = GameObject.Find("/LookAtInfos").GetComponent<LookAtInfos>();
    }

    /// <summary>
    /// Picks the room's LookAtInfo and field of view, then re-centers the camera; a HomeType not
    /// listed here keeps the previous lookAtInfo.
    /// </summary>
    public void SetLookAtHome(HomeType homeType)
    {
        if (homeType == HomeType.KeTing)
        {
            lookAtInfo = lookAtInfos.keTingLookAtInfo;
            Camera.main.fieldOfView = 40f;
        }
        else if (homeType == HomeType.ZhuWo)
        {
            lookAtInfo = lookAtInfos.zhuWoLookAtInfo;
            Camera.main.fieldOfView = 40f;
        }
        else if (homeType == HomeType.CiWo)
        {
            lookAtInfo = lookAtInfos.ciWoLookAtInfo;
            Camera.main.fieldOfView = 40f;
        }
        else if (homeType == HomeType.ShuFang)
        {
            lookAtInfo = lookAtInfos.shuFangLookAtInfo;
            Camera.main.fieldOfView = 35f;
        }
        else if (homeType == HomeType.YuShi)
        {
            lookAtInfo = lookAtInfos.yuShiLookAtInfo;
            Camera.main.fieldOfView = 35f;
        }
        lookAtInfo.Init();
        InitCamera();
    }

    public void Update()
    {
        if (enabled)
        {
            // Only a single touch is tracked; no fingers or several fingers fall through to
            // clearing beginDragPos.
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    beginDragPos = Input.GetTouch(0).position;
                    dragDistance = Vector2.zero;
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Stationary)
                {
                    // Holding still stops rotation at once instead of repeating the last frame's
                    // delta.
                    dragDistance = Vector2.zero;
                }
                else if(Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    Vector2 endDragPos = Input.GetTouch(0).position;
                    // The delta is measured frame to frame, not from the touch start, because
                    // beginDragPos is advanced on each Moved frame.
                    dragDistance = endDragPos - beginDragPos;
                    beginDragPos = endDragPos;
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    // Zero marks the finger as lifted, so the decay at the end of Update starts
                    // working on the last delta.
                    beginDragPos = Vector2.zero;
                }
            }
            else
            {
                beginDragPos = Vector2.zero;
            }

            // Deltas of 1 pixel or less are ignored, which also ends the inertia: a 10-pixel
            // release shrinks by 0.9 per frame (9, 8.1, ...) and stops after 22 decays.
            if (dragDistance.magnitude > 1f && lookAtInfo)
            {
                // Current pitch in degrees from height over horizontal distance; y = 2 with
                // |vecXZ| = 2 gives 45.
                float angle = Mathf.Atan(lookAtInfo.cameraTran.localPosition.y / vecXZ.magnitude) * Mathf.Rad2Deg;

                float angleY = lookAtInfo.transform.localEulerAngles.y;

                // A drag of one full screen height adds scrHeightAngle degrees of pitch;
                // InitCamera sets that to the range / 0.6, so with upAngle 30 and downAngle 10 the
                // 40-degree range takes 0.6 of the screen height.
                float newAngle = angle + dragDistance.y / Screen.height * lookAtInfos.scrHeightAngle;
                // Pitch is clamped to [-downAngle, upAngle].
                newAngle = newAngle > lookAtInfo.upAngle ? lookAtInfo.upAngle :
                    newAngle < -lookAtInfo.downAngle ? -lookAtInfo.downAngle : newAngle;

                // Horizontal drags turn the pivot's yaw, one screen width being scrWidthAngle
                // degrees; dragging right lowers the angle.
                float newAngleY = angleY - dragDistance.x / Screen.width * lookAtInfos.scrWidthAngle;

                // Pitch is turned back into a height at the fixed horizontal distance, so the
                // proxy slides vertically rather than along an arc.
                float newPosY = Mathf.Tan(newAngle * Mathf.Deg2Rad) * vecXZ.magnitude;

                lookAtInfo.cameraTran.localPosition = new Vector3(lookAtInfo.cameraTran.localPosition.x,
                    newPosY, lookAtInfo.cameraTran.localPosition.z);

                lookAtInfo.transform.localEulerAngles = new Vector3(lookAtInfo.transform.localEulerAngles.x,
                    newAngleY, lookAtInfo.transform.localEulerAngles.z);

                // The proxy is aimed at the pivot first, then the real camera takes its world
                // position and aims at the same pivot.
                lookAtInfo.cameraTran.LookAt(lookAtInfo.transform);

                HomeSceneCamera.Instance.transform.position = lookAtInfo.cameraTran.position;
                HomeSceneCamera.Instance.transform.LookAt(lookAtInfo.transform);
                // Decay runs only after release; while the finger is down each Moved frame
                // replaces the delta.
                if (beginDragPos == Vector2.zero)
                {
                    dragDistance = dragDistance * 0.9f;
                }
            }
        }
    }

    /// <summary>
    /// Places the proxy at the midpoint of the allowed pitch: upAngle 30 and downAngle 10 give a
    /// center of 10 degrees and a height of tan(10°) times |vecXZ|. It also overwrites the shared
    /// scrHeightAngle for the new room.
    /// </summary>
    private void InitCamera()
    {
        vecXZ = new Vector2(lookAtInfo.cameraTran.localPosition.x, lookAtInfo.cameraTran.localPosition.z);

        lookAtInfos.scrHeightAngle = (lookAtInfo.upAngle + lookAtInfo.downAngle) / 0.6f;

        float centerAngle = (lookAtInfo.upAngle + -lookAtInfo.downAngle) * 0.5f;

        float newPosY = Mathf.Tan(centerAngle * Mathf.Deg2Rad) * vecXZ.magnitude;
        lookAtInfo.cameraTran.localPosition = new Vector3(lookAtInfo.cameraTran.localPosition.x,
            newPosY, lookAtInfo.cameraTran.localPosition.z);

        lookAtInfo.cameraTran.LookAt(lookAtInfo.transform);

        HomeSceneCamera.Instance.transform.position = lookAtInfo.cameraTran.position;
        HomeSceneCamera.Instance.transform.LookAt(lookAtInfo.transform);
    }

}

/// <summary>
/// Hides every renderer under a GameObject that enters the camera's trigger and disables
/// EventInterface components on it and its ancestors, restoring exactly those components when it
/// leaves.
/// </summary>
public class CollidCamera
{
    public CollidCamera()
    {
    }
    Dictionary<GameObject, Renderer[]> renderDict = new Dictionary<GameObject, Renderer[]>();
    Dictionary<GameObject, EventInterface[]> eventInterDict = new Dictionary<GameObject, EventInterface[]>();

    void EnableRenderer(Renderer[] renderArr, bool enable)
    {
        foreach (var item in renderArr)
        {
            item.enabled = enable;
        }
    }

    void EnableEventInterface(EventInterface[] eventInterArr, bool enable)
    {
        foreach (var item in eventInterArr)
        {
            item.enabled = enable;            
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        var array = other.gameObject.GetComponentsInChildren<Renderer>();
        // Keyed by the entering GameObject; a second enter before an exit replaces the stored
        // array, so the exit restores the latest set.
        renderDict[other.gameObject] = array;
        EnableRenderer(array, false);

        // Searches the object itself and its ancestors, unlike the renderer search, which goes
        // downward.
        var array2 = other.gameObject.GetComponentsInParent<EventInterface>();
        eventInterDict[other.gameObject] = array2;
        EnableEventInterface(array2, false);
    }

    public void OnTriggerExit(Collider other)
    {
        Renderer[] array;
        // An exit with no matching enter changes nothing; entries are removed, so the dictionaries
        // hold only objects currently inside.
        if (renderDict.TryGetValue(other.gameObject, out array))
        {
            EnableRenderer(array, true);
            renderDict.Remove(other.gameObject);
        }
        EventInterface[] array2;
        if (eventInterDict.TryGetValue(other.gameObject, out array2))
        {
            EnableEventInterface(array2, true);
            eventInterDict.Remove(other.gameObject);
        }
    }
}

public class HomeSceneCamera : MonoBehaviour 
{
	/// <summary>
	/// Set by the latest Awake and cleared in OnDestroy; RotateCamera reads it every time it moves
	/// the view.
	/// </summary>
	public static HomeSceneCamera    Instance = null;
	
	private HomeType    homeType;

    private RotateCamera rotateCamera;

    private CollidCamera collidCamera;

	void Awake() 
    {
		Instance = this;
        rotateCamera = new RotateCamera();
        collidCamera = new CollidCamera();
        // Until Reset or a To* method runs, touches are masked with NullMask and orbiting is off.
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.NullMask);
        rotateCamera.enabled = false;
	}


    void Start () 
    {
	}

    void OnDestroy()
    {
        Instance = null;
    }

    public void Reset()
    {
        // Sets a touch mask, then ToKeTing sets the KeTing mask and enables orbiting.
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.XxxInteractLayerMask | (int)LayerInfo.InteractTaskLayerMask);
        ToKeTing();
    }

    void Update()
    {
        rotateCamera.Update();
    }

	/// <summary>
	/// Unlike the other To* methods, this one also enables orbiting; the others leave
	/// rotateCamera.enabled as it was.
	/// </summary>
	public  void ToKeTing()
	{
		homeType = HomeType.KeTing;
        rotateCamera.SetLookAtHome(HomeType.KeTing);
        LuaFramework.LuaHelper.GetSoundManager().PlayBackSound(BackgroundMusic.Home2MusicDict[HomeType.KeTing]);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.KeTingInteractLayerMask);
		EventManager.sendEvent(1021, new object[] { homeType });
        rotateCamera.enabled = true;
    }

	public  void ToCiWo()
	{
		homeType = HomeType.CiWo;
        rotateCamera.SetLookAtHome(HomeType.CiWo);
        LuaFramework.LuaHelper.GetSoundManager().PlayBackSound(BackgroundMusic.Home2MusicDict[HomeType.CiWo]);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.CiWoInteractLayerMask);
		EventManager.sendEvent(1021, new object[] { homeType });
    }
	
	public  void ToZhuWo()
	{
		homeType = HomeType.ZhuWo;
        rotateCamera.SetLookAtHome(HomeType.ZhuWo);
        LuaFramework.LuaHelper.GetSoundManager().PlayBackSound(BackgroundMusic.Home2MusicDict[HomeType.ZhuWo]);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.ZhuWoInteractLayerMask);
		EventManager.sendEvent(1021, new object[] { homeType });
    }

	public  void ToShuFang()
	{
		homeType = HomeType.ShuFang;
        rotateCamera.SetLookAtHome(HomeType.ShuFang);
        LuaFramework.LuaHelper.GetSoundManager().PlayBackSound(BackgroundMusic.Home2MusicDict[HomeType.ShuFang]);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.ShuFangInteractLayerMask);
		EventManager.sendEvent(1021, new object[] { homeType });
    }
	
	public  void ToYuShi()
	{
		homeType = HomeType.YuShi;
        rotateCamera.SetLookAtHome(HomeType.YuShi);
        LuaFramework.LuaHelper.GetSoundManager().PlayBackSound(BackgroundMusic.Home2MusicDict[HomeType.YuShi]);
        Utility.SetTouchMask(Camera.main, (int)LayerInfo.YuShiInteractLayerMask);
		EventManager.sendEvent(1021, new object[] { homeType });
    }

	public  bool InKeTing()
	{
		if(homeType == HomeType.KeTing)
			return true;
			
		return false;
	}
	
	public  bool InShuFang()
	{
		if(homeType == HomeType.ShuFang)
			return true;
			
		return false;
	}

    /// <summary>
    /// True only while orbiting is enabled and a single finger is down; inertia after release does
    /// not count.
    /// </summary>
    public bool IsMoving()
    {
        bool isMoving = false;
        if (rotateCamera.enabled && rotateCamera.beginDragPos != Vector2.zero)
        {
            isMoving = true;
        }
        return isMoving;
    }

	public string  GetCameraType()
	{        
		return homeType.ToString();
	}
	
    public void    SwitchSceneView( CameraViewInfo viewInfo )
    {
		viewInfo.LoadCameraInfo( transform );
    }
	
	public void    ResetSceneView( CameraViewInfo viewInfo )
	{
		viewInfo.ResetCameraInfo( transform );
    }

    /// <summary>
    /// Jumps to from, then tweens local position, local rotation and field of view to the values of
    /// to over time seconds; to.HideTrans runs when the move starts, and when the rotation tween
    /// ends, from is reset and to is applied as the final view.
    /// </summary>
    public void SwitchSceneViewFromTo(CameraViewInfo from, CameraViewInfo to, float time = 5.0f)
    {
        SwitchSceneView(from);
        var lt = LeanTween.moveLocal(gameObject, to.transform.localPosition, time).setOnStart(() => to.HideTrans());
        LeanTween.rotateLocal(gameObject, to.transform.localRotation.eulerAngles, time).setOnComplete(() => 
        {
            ResetSceneView(from);
            SwitchSceneView(to);
        });
        // Both view objects need a Camera component; the FOV tween drives only x of a Vector3 and
        // writes it to Camera.main.
        var oldFOV = from.GetComponent<Camera>().fieldOfView;
        var newFOV = to.GetComponent<Camera>().fieldOfView;
        LeanTween.value(oldFOV, newFOV, time).setOnUpdateVector3((Vector3 v3) => { Camera.main.fieldOfView = v3.x; });
    }

    public void SetCameraRotate(bool active)
    {
        rotateCamera.enabled = active;
    }

    /// <summary>
    /// Trigger events are passed straight to CollidCamera.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        collidCamera.OnTriggerEnter(other);
    }

    void OnTriggerExit(Collider other)
    {
        collidCamera.OnTriggerExit(other);
    }
}
