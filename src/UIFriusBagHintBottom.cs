using LuaFramework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One page dot under the fruit bag; the yellow object marks the current page.
/// </summary>
public class UIFriusBagHintBottom : MonoBehaviour
{
    public GameObject yellowObj;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowOpen(bool b)
    {
        yellowObj.SetActive(b);
    }
}
