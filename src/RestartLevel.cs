/*
 * Reloads the active scene by name whenever R is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartLevel : MonoBehaviour {



	void Update () {

		if(Input.GetKeyDown(KeyCode.R)){

			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}
	}
}
