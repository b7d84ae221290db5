/*
 * Holds the settings for three stages (collect, scrub, place): for each one, a spline route for
 * the character, a spline route for the camera, and four animation durations (move, plate hide,
 * turn, camera). Other components are expected to read these values; Start does nothing.
 */
using UnityEngine;

namespace CHUTI
{
    public class CharacterInfo : MonoBehaviour
    {
        public Transform charTran;  // 角色
        public Transform plateTran; // 餐盘
        public SplineInfo collectPathInfo;      // 收集脏碟子的移动样条路线
        public SplineInfo collectCamPathInfo;   // 收集摄像机样条路线
        public SplineInfo scrubPathInfo;        // 清洗移动样条路线
        public SplineInfo scrubCamPathInfo;     // 清洗摄像机样条路线
        public SplineInfo placePathInfo;        // 放置移动样条路线
        public SplineInfo placeCamPathInfo;     // 放置摄像机样条路线
        /// <summary>
        /// By default, each stage's camera time is longer than its move time: 7.5 against 5 for
        /// collect, and 5.5 against 3 for scrub and place.
        /// </summary>
        public float collectMoveTime = 5; // 收集时的移动动画时间
        public float collectPlateTime = 0.01f;   // 收集时的餐盘隐藏动画时间
        public float collectRotateTime = 0.2f;   // 收集时的角色方向转身的动画时间
        public float collectCameraTime = 7.5f;  // 收集时的摄影时机动画时间
        public float scrubMoveTime = 3;    // 清洗时的移动动画时间
        public float scrubPlateTime = 0.01f;     // 清洗时的餐盘隐藏动画时间
        public float scrubRotateTime = 0.2f;     // 清洗时的角色方向转身的动画时间
        public float scrubCameraTime = 5.5f;    // 清洗时的相机动画时间
        public float placeMoveTime = 3;    // 放置时的移动动画时间
        public float placePlateTime = 0.01f;     // 放置时的餐盘隐藏动画时间
        public float placeRotateTime = 0.2f;    // 放置时的角色方向转身的动画时间
        public float placeCameraTime = 5.5f;    // 放置时的相机动画时间

        void Start()
        {
        }
    }
}
