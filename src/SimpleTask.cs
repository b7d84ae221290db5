/*
 * A base class that moves the camera to views identified by scene paths, by looking up their
 * CameraViewInfo and handing it to CameraViewInfo's static switchers.
 */
using UnityEngine;

public class SimpleTask : MonoBehaviour
{
    public string firtViewPath;
    public string secondViewPath;

    protected void SwitchView(string path)
    {
        // GameObject.Find returns null for an inactive or missing path, and the GetComponent call
        // that follows then throws.
        GameObject tempObj = GameObject.Find(path);
        CameraViewInfo.SwitchSceneView(tempObj.GetComponent<CameraViewInfo>());
    }
    protected void SwitchViewFromTo(string from, string to, float time = 5)
    {
        GameObject tempFromObj = GameObject.Find(from);
        CameraViewInfo fromInfo = tempFromObj.GetComponent<CameraViewInfo>();
        GameObject tempToObj = GameObject.Find(to);
        CameraViewInfo toInfo = tempToObj.GetComponent<CameraViewInfo>();
        CameraViewInfo.SwitchSceneViewFromTo(fromInfo, toInfo, time);
    }
}
