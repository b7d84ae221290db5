// Cinemachine stand-in (not Unity's code): the camera-rig types and pipeline delegates that the ToLua binding
// names; they drive nothing (the game moves its cameras itself).
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineBrain : MonoBehaviour { }

    public abstract class CinemachineVirtualCameraBase : MonoBehaviour
    {
        /// <summary>Called after a pipeline stage of a virtual camera (stage index, frame time).</summary>
        public delegate void OnPostPipelineStageDelegate(CinemachineVirtualCameraBase vcam, int stage, float deltaTime);
    }

    public class CinemachineVirtualCamera : CinemachineVirtualCameraBase
    {
        /// <summary>Makes the hidden child that holds a virtual camera's components.</summary>
        public delegate Transform CreatePipelineDelegate(CinemachineVirtualCamera vcam, string name, MonoBehaviour[] copyFrom);

        public delegate void DestroyPipelineDelegate(GameObject pipeline);
    }
}
