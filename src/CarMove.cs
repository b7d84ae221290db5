/*
 * Moves an object along a waypoint path with iTween while keeping it upright on a sphere and
 * turned toward its next waypoint. Awake collects the waypoints from a "<name>_Path" object and
 * finds the sphere. Start hands the waypoints to iTween.MoveTo and caches the iTween component
 * that call adds. Update then eases the object each frame toward a rotation built from two
 * shortest-arc corrections. Gizmos draw the path loop and the current steering target.
 */
using UnityEngine;
using LuaFramework;

public class CarMove : MonoBehaviour
{
    /// <summary>
    /// 汽车运动路径物件
    /// </summary>
    public Transform _pathTrans = null;

    /// <summary>
    /// 往下看的距离
    /// </summary>
    public float _lookahead = 0;

    /// <summary>
    /// Centre of the sphere the car drives on; the car's up axis is kept pointing away from this
    /// position. When unassigned, Awake looks up a scene object named "earth" and throws if none
    /// exists.
    /// </summary>
    public Transform earth = null;

    /// <summary>
    /// 循环类型
    /// </summary>
    public iTween.LoopType _loopType = iTween.LoopType.loop;

    /// <summary>
    /// 速度
    /// </summary>
    public iTween.EaseType _easeType = iTween.EaseType.linear;

    /// <summary>
    /// 延迟移动
    /// </summary>
    public float _delay = 1f;

    /// <summary>
    ///  动画播放时间
    /// </summary>
    public float time = 10;

    #region 私有变量

    /// <summary>
    /// Assigned only once Start has begun the path tween; while it is null, Update does nothing.
    /// </summary>
    iTween _itwenn = null;
    /// <summary>
    /// Waypoint the car is currently turned toward, refreshed by calculateModel and drawn as a red
    /// gizmo line.
    /// </summary>
    Transform _pathItem = null;
    Transform[] _pointList = null;

    #endregion 私有变量

    void Awake()
    {
        if (!_pathTrans)
        {
            // The path is looked up among the same parent's children; for example, a car named
            // "Bus" uses "Bus_Path". The children's order is the travel order.
            _pathTrans = transform.parent.Find(string.Format("{0}_Path", name));
        }
        if (!_pathTrans)
        {
            // Leaving _pointList null makes Start log an error and skip the tween.
            return;
        }

        _pointList = new Transform[_pathTrans.childCount];
        for (int i = 0; i < _pathTrans.childCount; i++)
        {
            Transform point = _pathTrans.GetChild(i);
            if (point)
            {
                _pointList[i] = point;
            }
        }

        if (!earth)
        {
            earth = GameObject.Find("earth").transform;
        }
    }

    void Start()
    {
        // Fewer than two waypoints cannot form a path, so the car stays put and _itwenn stays
        // null.
        if (null == _pointList || _pointList.Length < 2)
        {
            Debug.LogError("路径点小于2个");
            return;
        }
        else
        {
            iTween.MoveTo(this.gameObject, iTween.Hash("path", _pointList, "time", time, "looptype", _loopType, "easetype",
                _easeType, "delay", _delay));
            // Caching the component lets calculateModel read the current waypoint index each
            // frame.
            _itwenn = this.gameObject.GetComponent<iTween>();
        }
    }

    /// <summary>
    /// Tilts the car so its up vector matches the outward direction from the earth centre. The axis
    /// is the cross product of the two vectors and the angle is the angle between them, which gives
    /// the shortest rotation. The heading correction from calculateModel is then applied on top.
    /// Both corrections multiply on the left of the current rotation, so they act in world space.
    /// </summary>
    Quaternion CalculateCarRotation()
    {
        Vector3 normalA = this.transform.up;
        Vector3 normalB = this.transform.position - earth.position;
        Vector3 cross = Vector3.Cross(normalA, normalB);
        float angle = Vector3.Angle(normalA, normalB);

        Quaternion q = Quaternion.AngleAxis(angle, cross);
        return calculateModel() * q * this.transform.rotation;
    }

    /// <summary>
    /// Builds the shortest rotation that swings the car's forward vector onto the direction to the
    /// waypoint at iTween's current point index. It records that waypoint in _pathItem.
    /// </summary>
    Quaternion calculateModel()
    {
        _pathItem = _pointList[_itwenn.GetCurrPt()];
        Vector3 normalA = this.transform.forward;   // 射1.根据现有汽车朝向向量和最近路径向量 计算需要旋转的角度              
        Vector3 normalB = _pathItem.position - this.transform.position;
        Vector3 cross = Vector3.Cross(normalA, normalB);
        float angle = Vector3.Angle(normalA, normalB);

        Quaternion q = Quaternion.AngleAxis(angle, cross);
        return q;
    }

    void Update()
    {
        if (_itwenn == null)
        {
            return;
        }

        _itwenn.GenerateDynamicPath();
        // Blending 5% of the way per frame smooths the turn. For a fixed target, about 60% of the
        // gap remains after 10 frames (0.95^10 ≈ 0.60).
        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, CalculateCarRotation(), 0.05f);
        // 射2.进行最终旋转。
    }

    private void OnDrawGizmos()
    {
        if (AppConst.DevelopMode)
        {
            Gizmos.color = Color.yellow;
            // Unlike Awake, this searches the whole scene by name rather than only the parent's
            // children.
            GameObject _pathParent = GameObject.Find(string.Format("{0}_Path", this.name));
            if (_pathParent == null)
            {
                return;
            }
            for (int i = 0; i < _pathParent.transform.childCount; i++)
            {
                Transform obj01 = _pathParent.transform.GetChild(i);
                int j = i + 1;
                if (j >= _pathParent.transform.childCount)
                {
                    // Wrapping j to 0 joins the last waypoint back to the first, so the path is
                    // drawn as a closed loop.
                    j = 0;
                }
                Transform obj02 = _pathParent.transform.GetChild(j);
                if (obj01 && obj02)
                {
                    Gizmos.DrawLine(obj01.position, obj02.position);
                }
            }
        }

        Gizmos.color = Color.red;
        if (_pathItem != null)
        {
            Gizmos.DrawLine(this.transform.position, _pathItem.position);
        }
    }
}
