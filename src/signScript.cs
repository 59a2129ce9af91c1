/*
 * Turns this sign's rigidbody Static when it meets layers 10, 11 or 12. It sets the BikeMovement
 * speed of a layer 9 object to 3500 on entry and to 650 on exit.
 */
using UnityEngine;

public class signScript : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D collision){
		print ("coll detected with " + collision.gameObject.layer);
		if (collision.gameObject.layer == 10 || collision.gameObject.layer == 12 || collision.gameObject.layer == 11) {
			if (transform.GetComponent<Rigidbody2D> () != null){
				transform.GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Static;
			}
		}
		if (collision.gameObject.layer == 9) {
			collision.GetComponent<BikeMovement> ().speed = 3500;
		}
	}

	void OnTriggerExit2D(Collider2D collision){
		if (collision.gameObject.layer == 9) {
			collision.GetComponent<BikeMovement> ().speed = 650;
		}
	}
}
