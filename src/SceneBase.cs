using UnityEngine;

/// <summary>
/// Base of a scene's root script: Awake hands on to InitAwake, which each scene overrides.
/// </summary>
public class SceneBase : MonoBehaviour
{
    void Awake()
    {
        InitAwake();
    }

    protected virtual void InitAwake()
    {
    }
}
