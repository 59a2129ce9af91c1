/*
 * Ends a level when an object on layer 9 enters this trigger while the bike's BikeMovement.canPass
 * is still true. Start caches the object named Bike and its AudioSource. A win sets won, shows the
 * next-level button, fades the bike audio and stores 1 under the PlayerPrefs key equal to the
 * scene name. killzone clears canPass, which blocks later wins, and bikeaudio stops setting volume
 * from speed once won is true.
 */
using UnityEngine;

public class Goal : MonoBehaviour {

	public GameObject bike;

	public AudioSource bikeSource;

	public GameObject nextLevelButton;

	/// <summary>
	/// Read every frame by bikeaudio; Start resets it to false whatever the Inspector holds.
	/// </summary>
	public bool won;

	// Use this for initialization
	void Start () {
		won = false;
		// Find matches by exact name and returns null when nothing is called Bike, so GetComponent
		// here would throw; both lookups need that object in the scene.
		bikeSource = GameObject.Find("Bike").GetComponent<AudioSource>();
	
		bike = GameObject.Find ("Bike");

	}

	void OnTriggerEnter2D(Collider2D collision){

		// Other layers are ignored, and nothing checks won, so every later entry that passes this
		// test repeats all the steps below.
		if (collision.gameObject.layer == 9 && bike.GetComponent<BikeMovement>().canPass == true) {

			won = true;

			print ("winner");

			// nextLevelButton must be assigned in the Inspector; unlike the bike it is not looked
			// up by name.
			nextLevelButton.SetActive (true);

			// The coroutine runs on this component, so deactivating or destroying the Goal object
			// stops the fade.
			StartCoroutine (AudioFadeOut.FadeOut (bikeSource, 1f));

			// Only scene names Level1 to Level26 are written, and at most one matches; in scene
			// Level5 the key Level5 becomes 1. LevelCompletion reads these keys and treats any
			// nonzero value as done.
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level1") {
				PlayerPrefs.SetInt ("Level1", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level2") {
				PlayerPrefs.SetInt ("Level2", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level3") {
				PlayerPrefs.SetInt ("Level3", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level4") {
				PlayerPrefs.SetInt ("Level4", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level5") {
				PlayerPrefs.SetInt ("Level5", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level6") {
				PlayerPrefs.SetInt ("Level6", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level7") {
				PlayerPrefs.SetInt ("Level7", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level8") {
				PlayerPrefs.SetInt ("Level8", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level9") {
				PlayerPrefs.SetInt ("Level9", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level10") {
				PlayerPrefs.SetInt ("Level10", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level11") {
				PlayerPrefs.SetInt ("Level11", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level12") {
				PlayerPrefs.SetInt ("Level12", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level13") {
				PlayerPrefs.SetInt ("Level13", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level14") {
				PlayerPrefs.SetInt ("Level14", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level15") {
				PlayerPrefs.SetInt ("Level15", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level16") {
				PlayerPrefs.SetInt ("Level16", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level17") {
				PlayerPrefs.SetInt ("Level17", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level18") {
				PlayerPrefs.SetInt ("Level18", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level19") {
				PlayerPrefs.SetInt ("Level19", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level20") {
				PlayerPrefs.SetInt ("Level20", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level21") {
				PlayerPrefs.SetInt ("Level21", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level22") {
				PlayerPrefs.SetInt ("Level22", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level23") {
				PlayerPrefs.SetInt ("Level23", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level24") {
				PlayerPrefs.SetInt ("Level24", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level25") {
				PlayerPrefs.SetInt ("Level25", 1);
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Level26") {
				PlayerPrefs.SetInt ("Level26", 1);
			}
		}
	}

}
