/*
 * Shows a transition panel for a set time, then runs an optional callback and destroys the panel.
 * Instance doubles as the is-showing flag.
 */
using UnityEngine;
using System;

public class UISwitchView : MonoBehaviour
{

	private static UISwitchView Instance=null; 	
	private float time;
	private Action funCallback;
	
	public static void ShowView(float time = 2f, Action funCallback = null)
	{
		// While a panel exists, further calls are ignored, and so are their callbacks.
		if (Instance == null)
		{			
			Instance = LuaFramework.LuaHelper.GetPanelManager ().CreatePanel("UI/SwitchView/UISwitchView").GetComponent<UISwitchView>();
			// These fields are set before Start runs, so the delayed call there sees them.
			Instance.time = time;
			Instance.funCallback = funCallback;
		}
	}
	
	public static bool IsPlaying(){
		return Instance != null;
	}
		
	// Use this for initialization
	void Awake () {
		Instance = this;
        CheckShowLogo();
	}

	void OnDestroy()
	{
		Instance = null;
	}
	
	void Start () {                
		// After time seconds (2 by default), the callback runs and then the panel is destroyed.
		LeanTween.delayedCall(time, () =>
		{
			if (funCallback != null)
				funCallback();
			Destroy(Instance.gameObject);
			Instance = null;
		});
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void CheckShowLogo()
    {
        Transform one;
        if (PackageUtils.isBabyGoodClothHabits())
        {
            one = transform.Find("Image-Orange");
        }
        else
        {
            one = transform.Find("Image");
        }
        one.gameObject.SetActive(true);
    }
}
