/*
 * Loads the scene named in GlobalVariables_shoes.sceneToLoad one second after LoadScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AnimEvents : MonoBehaviour
{
	public void LoadScene()
	{
		Invoke ("LoadSceneMethod", 1);
	}

	private void LoadSceneMethod()
	{
		Application.LoadLevel(GlobalVariables_shoes.sceneToLoad);
	}
}
