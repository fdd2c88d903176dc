using UnityEngine;

public class ghumana : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 1.5 degrees about z every frame, so speed follows frame rate.
		this.transform.Rotate (0,0,1.5f);
	}
}
