/*
 * Requests a 60 frames-per-second cap from Awake.
 */
using UnityEngine;

public class framrate : MonoBehaviour {

	void Awake () 
	{
		Application.targetFrameRate = 60;
	}
}
