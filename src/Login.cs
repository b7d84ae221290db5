using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LuaFramework;

public class Login : MonoBehaviour
{
	private void Awake()
	{
		// Wires the "Close" button to quit; Application.Quit has no effect in the editor.
		GlobalHelper.FindGameObjectWithName(base.gameObject, "Close").GetComponent<Button>().onClick.AddListener(delegate
		{
			Quit();
		});
	}

	private void Quit()
	{
		Application.Quit();
	}
}
