using UnityEngine;

public class killzone : MonoBehaviour {

	public GameObject bike;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D (Collider2D collision){
		
		if (collision.gameObject.layer == 8 || collision.gameObject.layer == 9) {
			bike.GetComponent<BikeMovement> ().canPass = false;
		}

	}
}
