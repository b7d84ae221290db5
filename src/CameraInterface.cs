using UnityEngine;
using UnityEngine.EventSystems;

public class CameraInterface : EventInterface 
{
	// Use this for initialization
	void 		Start () 
	{
	
	}
	
	// Update is called once per frame
	void 		Update () 
	{
	}

    /// <summary>
    /// A tap opens the photo UI.
    /// </summary>
    public override void OnPointerClickForInternal(GameObject gmObj, PointerEventData data)
    {        
        UIPhotoCenter.OpenUI();
    }
}
