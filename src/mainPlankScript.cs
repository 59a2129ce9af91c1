/*
 * Locks the plank's horizontal position while both children, ColliderL and ColliderR, report
 * contact through their LeftPlankScript, and frees it otherwise.
 */
using UnityEngine;

public class mainPlankScript : MonoBehaviour {

	public GameObject colliderL;
	public GameObject colliderR;

	// Use this for initialization
	void Start () {

		colliderL = transform.FindChild ("ColliderL").gameObject;
		colliderR = transform.FindChild ("ColliderR").gameObject;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (colliderL.GetComponent<LeftPlankScript> ().touching == true && colliderR.GetComponent<LeftPlankScript> ().touching == true) {
			// Assigning overwrites every constraint on each frame, including any set in the
			// Inspector.
			GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.FreezePositionX;
		} else {
			GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
		}
	}
}
