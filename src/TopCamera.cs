/*
 * Makes a second camera match the main camera's view as it is at the moment of the call.
 */
using UnityEngine;

/// <summary>
/// 顶部相机：画在主相机上面的那层物体用它来看
/// </summary>
public static class TopCamera
{
    /// <summary>
    /// 把主相机的位置、朝向和镜头参数同步给顶部相机，两层画面才能对齐
    /// </summary>
    public static void SyncTopCamerInfo(Camera topCamera)
    {
        // Camera.main is the enabled camera tagged MainCamera; the copy happens once, so it must
        // be repeated whenever the main camera moves.
        Camera mainCamera = Camera.main;
        topCamera.transform.position = mainCamera.transform.position;
        topCamera.transform.rotation = mainCamera.transform.rotation;
        topCamera.fieldOfView = mainCamera.fieldOfView;
        topCamera.nearClipPlane = mainCamera.nearClipPlane;
        topCamera.farClipPlane = mainCamera.farClipPlane;
    }
}
