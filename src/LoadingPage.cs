using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene that the previous script stored in str_SceneToLoad.
/// </summary>
public class LoadingPage : MonoBehaviour {

	void Start() {
		SceneManager.LoadScene(StaticVariables.str_SceneToLoad);
	}
}
