using UnityEngine;

public class magnetghumana : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 1.5 degrees about y every frame, so speed follows frame rate.
		this.transform.Rotate (0,1.5f,0);
	}
}
