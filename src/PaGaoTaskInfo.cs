/*
 * Scene component that holds references to the timelines and camera-view groups. Awake stores the
 * most recently awakened instance in the static Instance, which the task builders read after
 * instantiating the prefab.
 */
using UnityEngine;
public class PaGaoTaskInfo : MonoBehaviour
{
    public static PaGaoTaskInfo Instance;

    [Header("TimeLine")]
    public Transform TimeLine_Camera;
    public UnityEngine.Playables.PlayableDirector TimeLine_01;
    public UnityEngine.Playables.PlayableDirector TimeLine_02;
    public UnityEngine.Playables.PlayableDirector TimeLine_03;

    [Header("Hand")]
    public Transform TopCamera;
    public Transform CameraInfo;

    public Transform CameraB1;

    public Transform CameraD1;

    public Transform CameraE0;
    public Transform CameraE2;

    void Awake()
    {
        Instance = this;
    }
}
