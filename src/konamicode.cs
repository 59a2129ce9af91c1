/*
 * Detects the arrow sequence up, up, down, down, left, right, left, right followed by B and A,
 * then activates four assigned objects once. Update advances a string state on each matching key,
 * and Up presses restart it through a timed coroutine.
 */
using UnityEngine;
using System.Collections;

public class konamicode : MonoBehaviour {

	string code;

	bool turnedOn;

	public GameObject devText;
	public GameObject complete125;
	public GameObject complete26;
	public GameObject eraseAll;

	// Use this for initialization
	void Start () {
		turnedOn = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			// KonamiTimeOut sets code to up before its first yield, so the next check turns that
			// same press into upup: one Up press covers both ups. Timers from earlier presses keep
			// running and clear code five seconds after they started.
			StartCoroutine (KonamiTimeOut ());
		}


		if (Input.GetKeyDown (KeyCode.UpArrow) && code == "up") {
			code = "upup";
		}

		if (Input.GetKeyDown (KeyCode.DownArrow) && code == "upup") {
			code = "upupdn";
		}

		// GetKeyDown stays true for the whole frame, so the Down press that produced upupdn also
		// passes here; one Down press covers both downs.
		if (Input.GetKeyDown (KeyCode.DownArrow) && code == "upupdn") {
			code = "upupdndn";
		}

		if (Input.GetKeyDown (KeyCode.LeftArrow) && code == "upupdndn") {
			code = "upupdndnlft";
		}

		if (Input.GetKeyDown (KeyCode.RightArrow) && code == "upupdndnlft") {
			code = "upupdndnlftrt";
		}

		if (Input.GetKeyDown (KeyCode.LeftArrow) && code == "upupdndnlftrt") {
			code = "upupdndnlftrtlft";
		}

		if (Input.GetKeyDown (KeyCode.RightArrow) && code == "upupdndnlftrtlft") {
			code = "upupdndnlftrtlftrt";
		}

		if (Input.GetKeyDown (KeyCode.B) && code == "upupdndnlftrtlftrt") {
			code = "upupdndnlftrtlftrtb";
		}

		if (Input.GetKeyDown (KeyCode.A) && code == "upupdndnlftrtlftrtb") {
			code = "upupdndnlftrtlftrtba";
		}

		if (code == "upupdndnlftrtlftrtba" && !devText.activeInHierarchy && !complete125.activeInHierarchy && !complete26.activeInHierarchy && !eraseAll.activeInHierarchy && !turnedOn) {
			devText.SetActive (true);

			complete125.SetActive (true);
			complete26.SetActive (true);
			eraseAll.SetActive (true);

			turnedOn = true;
		}
	}
		
	IEnumerator KonamiTimeOut(){
		code = "up";

		yield return new WaitForSeconds(5);

		code = string.Empty;

		}

}
