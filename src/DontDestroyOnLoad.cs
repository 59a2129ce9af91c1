/*
 * Marks this GameObject in Awake so it survives later scene loads.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {

	bool spawned = false;

	void Awake () {
		if (!spawned) {
			DontDestroyOnLoad (gameObject);
			spawned = true;
		}
	}
}
