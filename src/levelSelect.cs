/*
 * Each public method loads one scene by a fixed name, Level1 through Level29, replacing the
 * current scene. Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelSelect : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// LoadScene by name needs the scene in the build settings; the load finishes on the next
	/// frame, so code after this call still runs in the current scene.
	/// </summary>
	public void Level1 () {
		SceneManager.LoadScene ("Level1");
	}

	public void Level2 () {
		SceneManager.LoadScene ("Level2");
	}

	public void Level3 () {
		SceneManager.LoadScene ("Level3");
	}

	public void Level4 () {
		SceneManager.LoadScene ("Level4");
	}

	public void Level5 () {
		SceneManager.LoadScene ("Level5");
	}

	public void Level6 () {
		SceneManager.LoadScene ("Level6");
	}

	public void Level7 () {
		SceneManager.LoadScene ("Level7");
	}

	public void Level8 () {
		SceneManager.LoadScene ("Level8");
	}

	public void Level9 () {
		SceneManager.LoadScene ("Level9");
	}

	public void Level10 () {
		SceneManager.LoadScene ("Level10");
	}

	public void Level11 () {
		SceneManager.LoadScene ("Level11");
	}

	public void Level12 () {
		SceneManager.LoadScene ("Level12");
	}

	public void Level13 () {
		SceneManager.LoadScene ("Level13");
	}

	public void Level14 () {
		SceneManager.LoadScene ("Level14");
	}

	public void Level15 () {
		SceneManager.LoadScene ("Level15");
	}

	public void Level16 () {
		SceneManager.LoadScene ("Level16");
	}

	public void Level17 () {
		SceneManager.LoadScene ("Level17");
	}

	public void Level18 () {
		SceneManager.LoadScene ("Level18");
	}

	public void Level19 () {
		SceneManager.LoadScene ("Level19");
	}

	public void Level20 () {
		SceneManager.LoadScene ("Level20");
	}

	public void Level21 () {
		SceneManager.LoadScene ("Level21");
	}

	public void Level22 () {
		SceneManager.LoadScene ("Level22");
	}

	public void Level23 () {
		SceneManager.LoadScene ("Level23");
	}

	public void Level24 () {
		SceneManager.LoadScene ("Level24");
	}

	public void Level25 () {
		SceneManager.LoadScene ("Level25");
	}

	public void Level26 () {
		SceneManager.LoadScene ("Level26");
	}

	/// <summary>
	/// Goal records completion only for Level1 to Level26, so LevelCompletion never marks Level27
	/// to Level29 as finished.
	/// </summary>
	public void Level27 () {
		SceneManager.LoadScene ("Level27");
	}

	public void Level28 () {
		SceneManager.LoadScene ("Level28");

	}

	public void Level29 () {
		SceneManager.LoadScene ("Level29");

	}
}
