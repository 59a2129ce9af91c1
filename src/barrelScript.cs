using UnityEngine;

public class barrelScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D collision){

		if (collision.gameObject.layer == 10 || collision.gameObject.layer == 12 || collision.gameObject.layer == 18) {
			transform.GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Static;
		}


	}
}
