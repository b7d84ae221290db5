/*
 * Test button that logs on click. Through EventTriggerListener's onEnter it also logs, but only
 * when the entered object is this one; assigning onEnter replaces any earlier handler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class text : MonoBehaviour
{

	// Use this for initialization
	 void Awake ()
    {
        GetComponent<Button>().onClick.AddListener(delegate ()
        {
            OnClick();
        });

        EventTriggerListener.Get(gameObject).onEnter = OnButtonEnter;
    }

    void OnClick()
    {
        Debug.Log("OnClick");
    }

    void OnButtonEnter(GameObject go)
    {
        if(go == gameObject)
        {
            Debug.Log("DoSomeThings");
        }
    }
}
