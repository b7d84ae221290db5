using UnityEngine;

/// <summary>
/// Base for UI components that receive an untyped parameter array when opened.
/// </summary>
public class UIBase : MonoBehaviour
{
    /// <summary>
    /// UI参数 
    /// </summary>
    public object[] uibaseParams;
}
