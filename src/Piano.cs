/*
 * Opens the piano UI through PianoGame.OpenUI on wake, then destroys its own GameObject.
 */
using UnityEngine;

public class Piano : MonoBehaviour
{
	public Piano()
	{
	}

    //打开ui   界面销毁
    void Awake()
    {
        PianoGame.OpenUI();
        Destroy(this.gameObject);
    }

}
