using UnityEngine;

public class LeftPlankScript : MonoBehaviour {

	public GameObject plankParent;

	public bool touching;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D collision){

		touching = true;

	}

	void OnTriggerExit2D(Collider2D collision){

		touching = false;
	}
}
