/*
 * Lets the player fling a globe with the mouse and then settles it so a marker faces a reference
 * point. Dragging records the latest mouse delta. Update keeps rotating by that delta, scaled by a
 * speed that Rigid holds while dragging and decays after release. Once the speed drops to
 * finishSpeed, RotationFinish picks a marker, either a clicked one or the one nearest "Center".
 * Update then eases toward the computed rotation after a delay. A hard flick also pulls the main
 * camera toward a far camera while spinning, and afterwards it is tweened back to its starting
 * pose. In develop mode, a button toggles between the two poses.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using LuaFramework;

public class earthRotation : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// 旋转速度值
    /// </summary>
    [Tooltip("旋转速度")]
    public float speed = 3f;
    /// <summary>
    /// 完成速度
    /// </summary>
    [Tooltip("完成速度")]
    public float finishSpeed = 0.3f;
    /// <summary>
    /// 对齐速度
    /// </summary>
    [Tooltip("对齐速度")]
    public float placeSpeed2 = 0.05f;
    /// <summary>
    /// 延迟对齐时间
    /// </summary>
    [Tooltip("延迟对齐时间")]
    public float _delayAlignTime = 3f;
    /// <summary>
    /// 摄像机等待秒数返回
    /// </summary>
    [Tooltip("摄像机返回主视角的等待时间")]
    public float _camera1BcakDelayTime = 2f;
    /// <summary>
    /// 摄像机返回时间
    /// </summary>
    [Tooltip("摄像机返回时间")]
    public float _camera2BcakDelayTime = 3f;
    /// <summary>
    /// 触摸展示摄像机返回时间
    /// </summary>
    [Tooltip("点击建筑摄像机返回时间")]
    public float _clickDelayTime = 3f;
    /// <summary>
    /// 阻尼值按滑动长度来计算
    /// </summary>
    [Tooltip("阻尼值按滑动长度来计算")]
    public float _rigid = 6f;
    /// <summary>
    /// debug信息
    /// </summary>
    public bool _isShowGUI = true;

    #region 私有变量
    private bool onDrag;
    private float tempSpeed;
    private float axisX, axisY;
    /// <summary>
    /// Length of the last drag delta. A larger flick makes Rigid decay more slowly, and a value of
    /// at least _rigid triggers the camera pull.
    /// </summary>
    private float cXY;
    private bool isStartRotation = false;
    private Transform _centerTrans = null;
    private List<Transform> _childTrans = new List<Transform>();
    /// <summary>
    /// Target rotation that RotationFinish computes and Update lerps toward.
    /// </summary>
    private Quaternion _finallQuaternion = Quaternion.identity;
    private Transform _camera_main = null;
    private Transform _camera_far = null;
    private Transform _targetTrans = null;
    private Vector3 _mainCameraInitPos = Vector3.zero;
    private Vector3 _mainCameraInitRotation = Vector3.zero;
    /// <summary>
    /// Speed lost in the latest decay step; CalculateCamera reuses it as the fraction of the camera
    /// gap to close each frame.
    /// </summary>
    private float _regidFrameValue = 0f;
    private bool _isRotationOver = false;
    /// <summary>
    /// Countdown before aligning starts, reset to _delayAlignTime on each press.
    /// </summary>
    private float _passDelayTime = 3f;
    /// <summary>
    /// True while the main camera sits at the far pose. While it is set, aligning starts at once
    /// and a clicked marker is re-aimed every frame. TwennResetCallBack clears it when the return
    /// tween finishes.
    /// </summary>
    private bool _isSwitchCamera = false;
    private bool _isDragEnd = false;
    private bool _isMove = false;
    #endregion 私有变量

    void Awake()
    {
        // 获取中心点trans
        _centerTrans = this.transform.parent.transform.Find("Center");
        if (_centerTrans == null)
        {
            Debug.LogError("Center trans null");
        }

        // 获取点击点
        Transform childTran = this.transform.Find("Child").transform;
        for (int i = 0; i < childTran.childCount; i++)
        {
            Transform tmpTrans = childTran.GetChild(i);
            if (tmpTrans == null)
            {
                continue;
            }
            _childTrans.Add(tmpTrans);
        }
        // The starting pose is kept so that every return tween and the debug toggle can restore
        // it.
        _camera_main = GameObject.Find("MainCamera").transform;
        _mainCameraInitPos = _camera_main.position;
        _mainCameraInitRotation = _camera_main.eulerAngles;
        _camera_far = GameObject.Find("Cameratest_far").transform;
        _passDelayTime = _delayAlignTime;
    }

    //阻尼效果
    public float Rigid()
    {
        if (onDrag)
        {
            tempSpeed = speed;
        }
        else
        {
            if (tempSpeed > 0)
            {
                // Speed falls by speed*2/cXY per second, so it reaches zero in about cXY/2
                // seconds. With speed 3 at 50 fps, cXY 1 removes 0.12 per frame and stops in 0.5
                // s, while cXY 6 removes 0.02 per frame and takes 3 s.
                _regidFrameValue = (speed * 2 * (Time.deltaTime / cXY));
                tempSpeed -= _regidFrameValue;
            }
            else
            {
                tempSpeed = 0;
            }
        }
        return tempSpeed;
    }

    /// <summary>
    /// 旋转finish
    /// </summary>
    public void RotationFinish()
    {
        Transform tmpTrans = null;

        if (_targetTrans == null)
        {
            float minValue = float.MaxValue;
            // With no clicked target, the marker nearest the Center transform is chosen; with no
            // markers, nothing is aligned.
            for (int i = 0; i < _childTrans.Count; i++)
            {
                Transform item = _childTrans[i];
                float distance = Vector3.Distance(item.position, _centerTrans.position);
                if (distance < minValue)
                {
                    minValue = distance;
                    tmpTrans = item;
                }
            }
        }
        else
        {
            tmpTrans = _targetTrans;
        }
        if (tmpTrans)
        {
            _isMove = true;
            _finallQuaternion = CalculateRotation(tmpTrans.position, tmpTrans);
        }
    }

    /// <summary>
    /// Returns the world-space rotation that carries the direction from the globe centre to
    /// hitPoint onto the direction to Center. This is composed with a correction about the Y axis
    /// only from CalculateCamera.
    /// </summary>
    Quaternion CalculateRotation(Vector3 hitPoint, Transform trans)
    {
        Vector3 normalA = hitPoint - this.transform.position;
        Vector3 normalB = _centerTrans.position - this.transform.position;
        Vector3 cross = Vector3.Cross(normalA.normalized, normalB.normalized);
        float angle = Vector3.Angle(normalA, normalB);

        Quaternion q = Quaternion.AngleAxis(angle, cross);

        return CalculateCamera(trans) * q * transform.rotation;
    }

    Quaternion CalculateCamera(Transform trans)
    {
        if (_camera_main == null)
        {
            return Quaternion.identity;
        }
        Vector3 normalA = -trans.forward;
        Vector3 normalB = _camera_main.position - trans.forward;
        Vector3 cross = Vector3.Cross(normalA.normalized, normalB.normalized);
        float angle = Vector3.Angle(normalA, normalB);

        Quaternion q = Quaternion.AngleAxis(angle, cross);
        // Zeroing x and z keeps only the part of the rotation about the Y axis.
        q = new Quaternion(0, q.y, 0, q.w);

        return q;
    }

    // Update is called once per frame
    public void Update()
    {
        if (_isMove)
        {
            // With the far camera active the globe aligns immediately; otherwise it first waits
            // _passDelayTime seconds.
            if (_isSwitchCamera)
            {
                // Each frame moves placeSpeed2 (0.05 by default) of the remaining way to the
                // target.
                transform.rotation = Quaternion.Lerp(transform.rotation, _finallQuaternion, placeSpeed2);
            }
            else
            {
                _passDelayTime -= Time.deltaTime;
                if (_passDelayTime <= 0)
                {
                    _passDelayTime = 0;
                    transform.rotation = Quaternion.Lerp(transform.rotation, _finallQuaternion, placeSpeed2);
                }
            }
        }
        // Only flicks whose last delta reached _rigid (6 by default) move the camera.
        if (_isDragEnd && cXY >= _rigid)
        {
            CalculateCamera();
        }
        // While the far camera is active, a clicked target is re-aimed every frame and no spin is
        // applied.
        if (_targetTrans != null && _isSwitchCamera)
        {
            RotationFinish();
            return;
        }
        if (isStartRotation)
        {
            // After release, once the speed is within finishSpeed, spinning stops and
            // RotationFinish runs every frame until the next press.
            if (tempSpeed - finishSpeed <= 0)
            {
                RotationFinish();
                return;
            }
        }
        // The last drag delta keeps being applied after release, scaled by the decaying speed,
        // which gives the spin its momentum. Vertical mouse motion sets pitch and horizontal
        // motion sets yaw.
        transform.Rotate(new Vector3(axisY, axisX, 0) * Rigid(), Space.Self);
        if (!Input.GetMouseButton(0))
        {
            // Dragging ends as soon as the left button is up, so Rigid starts decaying on the next
            // frame.
            onDrag = false;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Transform tmpObj = eventData.pointerPressRaycast.gameObject.transform;
        if (tmpObj == this.transform)
        {
            return;
        }
        // Both axes being zero means no drag motion since the last press reset them. Only such a
        // plain click selects a target and schedules the camera return.
        if (axisX == 0f && axisY == 0f)
        {
            _targetTrans = tmpObj;
            MoveCameraByTween(_camera2BcakDelayTime);
        }
        else
        {
            _targetTrans = null;
        }
    }

    void OnMouseDown()
    {
        // A new press clears all motion, alignment and camera-pull state, so each drag starts
        // fresh.
        axisX = 0f;
        axisY = 0f;
        _isMove = false;
        isStartRotation = false;
        _passDelayTime = _delayAlignTime;
        _isDragEnd = false;
        _isRotationOver = false;
        _regidFrameValue = 0;
        onDrag = false;
    }

    void OnMouseUp()
    {
        // Starts the slow-down check in Update and drops any clicked target.
        isStartRotation = true;
        _isDragEnd = true;
        _targetTrans = null;
    }

    public void OnMouseDrag()
    {
        onDrag = true;
        axisX = -Input.GetAxis("Mouse X");//根据移动的大小获得距离
        axisY = Input.GetAxis("Mouse Y");
        cXY = Mathf.Sqrt(axisX * axisX + axisY * axisY);
        if (cXY == 0)
        {
            // A frame without mouse movement gives zero; using 1 keeps Rigid's division by cXY
            // finite.
            cXY = 1;
        }
    }

    /// <summary>
    /// 摄像机返回
    /// </summary>
    public void CalculateCamera()
    {
        if (_isSwitchCamera)
        {
            return;
        }
        if (_isRotationOver)
        {
            return;
        }

        if (tempSpeed - finishSpeed <= 0)
        {
            // The flag ensures the return tween starts only once per release.
            _isRotationOver = true;
            MoveCameraByTween(_camera2BcakDelayTime);
        }
        else
        {
            if (_camera_main)
            {
                float persent = (tempSpeed - finishSpeed) / speed;
                // Each frame closes a _regidFrameValue fraction of the gap to the far camera; for
                // example, 0.02 moves 2% closer in position and Euler angles.
                Vector3 oldPos = _camera_far.position - _camera_main.position;
                Vector3 newPos = oldPos * _regidFrameValue;
                _camera_main.position += newPos;

                Vector3 oldRot = _camera_far.eulerAngles - _camera_main.eulerAngles;
                Vector3 newRot = oldRot * _regidFrameValue;
                _camera_main.eulerAngles += newRot;
            }
        }
    }

    #region dubug
    private void OnGUI()
    {
        if (_isShowGUI && AppConst.DevelopMode)
        {
            if (GUI.Button(new Rect(30, 50, 200, 100), $"切换相机 : { (!_isSwitchCamera ? "Cameratest" : "Cameratest_far")} "))
            {
                // Stopping running tweens keeps them from overriding the instant pose change.
                iTween.Stop(_camera_main.gameObject);
                if (!_isSwitchCamera)
                {
                    MoveCamera(_camera_far.position, _camera_far.eulerAngles);
                }
                else
                {
                    MoveCamera(_mainCameraInitPos, _mainCameraInitRotation);
                }
                _isSwitchCamera = !_isSwitchCamera;
            }
        }
    }
    #endregion debug

    #region 摄像机动画
    void MoveCamera(Vector3 pos, Vector3 rota)
    {
        if (_camera_main == null)
        {
            return;
        }
        MoveCameraPosition(pos);
        MoveCameraRotaion(rota);
    }

    void MoveCameraPosition(Vector3 pos)
    {
        if (_camera_main == null)
        {
            return;
        }
        _camera_main.position = pos;
    }

    void MoveCameraRotaion(Vector3 rot)
    {
        if (_camera_main == null)
        {
            return;
        }
        _camera_main.eulerAngles = rot;
    }

    void MoveCameraByTween(float time)
    {
        iTween.Stop(_camera_main.gameObject);
        // Only the delay differs between the branches: _clickDelayTime while the far camera is
        // active, otherwise _camera1BcakDelayTime. Both then tween position and rotation back over
        // time seconds.
        if (_isSwitchCamera)
        {
            LeanTween.delayedCall(_clickDelayTime, () =>
            {
                // iTween calls TwennResetCallBack by name on this object when the move finishes.
                iTween.MoveTo(_camera_main.gameObject, iTween.Hash("position", _mainCameraInitPos, "time", time,
                    "oncomplete", "TwennResetCallBack", "oncompletetarget", this.gameObject));
                iTween.RotateTo(_camera_main.gameObject, _mainCameraInitRotation, time);
            });

        }
        else
        {
            LeanTween.delayedCall(_camera1BcakDelayTime, () =>
            {
                iTween.MoveTo(_camera_main.gameObject, iTween.Hash("position", _mainCameraInitPos, "time", time,
                    "oncomplete", "TwennResetCallBack", "oncompletetarget", this.gameObject));
                iTween.RotateTo(_camera_main.gameObject, _mainCameraInitRotation, time);
            });

        }
    }

    /// <summary>
    /// Runs from iTween's oncomplete after the return tween, marking the camera as back at its
    /// starting pose.
    /// </summary>
    void TwennResetCallBack()
    {
        _isSwitchCamera = false;
    }
    #endregion 摄像机动画
}
