/*
 * In the scene named Main Menu, creates the audio prefab unless an Audio(Clone) object already
 * exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuAudioHandler : MonoBehaviour {

	public GameObject audioObject;


	void Awake () {


		// Instantiate appends (Clone) to the prefab name, which this lookup matches.
		if (GameObject.Find ("Audio(Clone)") == null) {
			if (SceneManager.GetActiveScene ().name == "Main Menu") {
				Instantiate (audioObject, Vector3.zero, Quaternion.identity);
			}
		}

		}


}
