/*
 * When a collision arrives from an object tagged Goal, Obstacle or Tools, or on layer 10, 12 or
 * 21, removes the bike's spring joint and every hinge joint on the bike object, so its jointed
 * parts come apart.
 */
using UnityEngine;

public class Death : MonoBehaviour {

	public GameObject bike;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnCollisionEnter2D(Collision2D collision){



		if (collision.gameObject.tag == "Goal" || collision.gameObject.tag == "Obstacle" || collision.gameObject.tag == "Tools" || collision.gameObject.layer == 10 || collision.gameObject.layer == 12 || collision.gameObject.layer == 21) {

			Destroy (bike.GetComponent<SpringJoint2D> ());
			HingeJoint2D[] tempHingeJoint2Ds = bike.GetComponents<HingeJoint2D> ();
			foreach (HingeJoint2D tempHingeJoint2D in tempHingeJoint2Ds) {
				Destroy (tempHingeJoint2D);
			}
		}
	}
}
