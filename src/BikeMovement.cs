/*
 * Drives the bike rightward each frame; when both joints are gone or canPass is cleared elsewhere,
 * it stops driving and slows game time to half.
 */
using UnityEngine;

public class BikeMovement : MonoBehaviour {


	public float speed;

	public bool canPass = true;

	// Use this for initialization
	void Start () {

		speed = 650;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.GetComponent<Rigidbody2D>().AddForce(Vector2.right * speed * Time.deltaTime);



		if(gameObject.GetComponent<SpringJoint2D>() == null && gameObject.GetComponent<HingeJoint2D>() == null){
			print ("failed");
			// Runs on every jointless frame, so the volume keeps dropping.
			transform.GetComponent<AudioSource> ().volume = transform.GetComponent<AudioSource> ().volume - 0.3f;
			canPass = false;
		}


		if (canPass == false) {
			speed = 0;
			Time.timeScale = .5f;
			// Keeps physics steps matched to the slowed time: 0.02 × 0.5 = 0.01 seconds.
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
		}
	}

	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.tag == "Obstacle") {
			speed = 0;
		}
	}

	void OnJointBreak2D(Joint2D joint){
		
	}



}
