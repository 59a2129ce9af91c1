/*
 * Shows a level-select entry as finished and opens a barrier once enough levels are done. Start
 * reads the 26 completion flags that Goal writes to PlayerPrefs. If this object is named level1 to
 * level26 and that level's flag is set, it shows the sprite on the child health-normal. Then, if
 * levels 1 through 25 are all set, it disables the barrier's box collider and hands this object's
 * rigidbody to physics.
 */
using UnityEngine;

public class LevelCompletion : MonoBehaviour {

	/// <summary>
	/// Each field holds the PlayerPrefs value under LevelN, with N matching the field's number;
	/// GetInt returns 0 for a key never set, so 0 means not completed.
	/// </summary>
	int level1;
	int level2;
	int level3;
	int level4;
	int level5;
	int level6;
	int level7;
	int level8;
	int level9;
	int level10;
	int level11;
	int level12;
	int level13;
	int level14;
	int level15;
	int level16;
	int level17;
	int level18;
	int level19;
	int level20;
	int level21;
	int level22;
	int level23;
	int level24;
	int level25;
	int level26;


	/// <summary>
	/// Only its BoxCollider2D is used; it must be assigned whenever levels 1 to 25 are all
	/// complete, or that branch throws.
	/// </summary>
	public GameObject levelSelectBarrier;

	// Use this for initialization

	void Start () {

		// Flags are read only here in Start, so a completion saved while this scene is open
		// appears only after the scene loads again.
		level1 = PlayerPrefs.GetInt ("Level1");
		level2 = PlayerPrefs.GetInt ("Level2");
		level3 = PlayerPrefs.GetInt ("Level3");
		level4 = PlayerPrefs.GetInt ("Level4");
		level5 = PlayerPrefs.GetInt ("Level5");
		level6 = PlayerPrefs.GetInt ("Level6");
		level7 = PlayerPrefs.GetInt ("Level7");
		level8 = PlayerPrefs.GetInt ("Level8");
		level9 = PlayerPrefs.GetInt ("Level9");
		level10 = PlayerPrefs.GetInt ("Level10");
		level11 = PlayerPrefs.GetInt ("Level11");
		level12 = PlayerPrefs.GetInt ("Level12");
		level13 = PlayerPrefs.GetInt ("Level13");
		level14 = PlayerPrefs.GetInt ("Level14");
		level15 = PlayerPrefs.GetInt ("Level15");
		level16 = PlayerPrefs.GetInt ("Level16");
		level17 = PlayerPrefs.GetInt ("Level17");
		level18 = PlayerPrefs.GetInt ("Level18");
		level19 = PlayerPrefs.GetInt ("Level19");
		level20 = PlayerPrefs.GetInt ("Level20");
		level21 = PlayerPrefs.GetInt ("Level21");
		level22 = PlayerPrefs.GetInt ("Level22");
		level23 = PlayerPrefs.GetInt ("Level23");
		level24 = PlayerPrefs.GetInt ("Level24");
		level25 = PlayerPrefs.GetInt ("Level25");
		level26 = PlayerPrefs.GetInt ("Level26");

		// Object names are lowercase level1 to level26 while keys are Level1 to Level26, and the
		// name comparison is case-sensitive. A missing health-normal child makes FindChild return
		// null and GetComponent throw. At most one of these blocks matches a given object.
		if (level1 != 0 && transform.name == "level1") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level2 != 0 && transform.name == "level2") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level3 != 0 && transform.name == "level3") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level4 != 0 && transform.name == "level4") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level5 != 0 && transform.name == "level5") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level6 != 0 && transform.name == "level6") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level7 != 0 && transform.name == "level7") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level8 != 0 && transform.name == "level8") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level9 != 0 && transform.name == "level9") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level10 != 0 && transform.name == "level10") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level11 != 0 && transform.name == "level11") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level12 != 0 && transform.name == "level12") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level13 != 0 && transform.name == "level13") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level14 != 0 && transform.name == "level14") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level15 != 0 && transform.name == "level15") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level16 != 0 && transform.name == "level16") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level17 != 0 && transform.name == "level17") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level18 != 0 && transform.name == "level18") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level19 != 0 && transform.name == "level19") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level20 != 0 && transform.name == "level20") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level21 != 0 && transform.name == "level21") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level22 != 0 && transform.name == "level22") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level23 != 0 && transform.name == "level23") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level24 != 0 && transform.name == "level24") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level25 != 0 && transform.name == "level25") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (level26 != 0 && transform.name == "level26") {
			transform.FindChild("health-normal").GetComponent<SpriteRenderer> ().enabled = true;
			// Only the level26 entry also hides the UI Image on its child named Image.
			transform.FindChild ("Image").GetComponent<UnityEngine.UI.Image> ().enabled = false;
		}
		// Level 26 is not part of this test, so the barrier opens after levels 1 to 25 even if 26
		// is unfinished. Every LevelCompletion instance in the scene runs this same test against
		// the same flags.
		if (level1 != 0 &&
		    level2 != 0 &&
		    level3 != 0 &&
		    level4 != 0 &&
		    level5 != 0 &&
		    level6 != 0 &&
		    level7 != 0 &&
		    level8 != 0 &&
		    level9 != 0 &&
		    level10 != 0 &&
		    level11 != 0 &&
		    level12 != 0 &&
		    level13 != 0 &&
		    level14 != 0 &&
		    level15 != 0 &&
		    level16 != 0 &&
		    level17 != 0 &&
		    level18 != 0 &&
		    level19 != 0 &&
		    level20 != 0 &&
		    level21 != 0 &&
		    level22 != 0 &&
		    level23 != 0 &&
		    level24 != 0 &&
		    level25 != 0) {
			levelSelectBarrier.GetComponent<BoxCollider2D> ().enabled = false;
			// Objects without a Rigidbody2D skip this; those with one become Dynamic, so gravity
			// and collisions move them from now on.
			if (GetComponent<Rigidbody2D> () != null) {
				GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Dynamic;
			}

		}

	}

}
