using UnityEngine;

public class PiecesCount : MonoBehaviour {

	public GameObject pieces;
	public int piecesCount;
	public int piecesMax;

	// Use this for initialization
	void Start () {

		piecesCount = 0;
		piecesMax = 5;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (pieces) {
			pieces.GetComponent<UnityEngine.UI.Text> ().text = (piecesMax-piecesCount).ToString ();
		}

	}
}
