using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
	/// <summary>
	/// The scene name must match the enum value's name exactly.
	/// </summary>
	private void Start()
	{
		SceneManager.LoadScene(GlobalHelper.EGameType.ToString());
	}
}
