using UnityEngine;

[RequireComponent(typeof(AudioSource))]

public class bikeaudio : MonoBehaviour {


	public GameObject goal;

	// Use this for initialization
	void Start () {

		goal = GameObject.Find ("Goal");
	
	}
	
	// Update is called once per frame
	void Update () {

		if (goal.GetComponent <Goal>().won == false) {
			transform.GetComponent<AudioSource> ().volume = transform.GetComponent<Rigidbody2D> ().velocity.x / 20;
		}
	}
}
