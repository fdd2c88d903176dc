using UnityEngine;

public class multiplierscore : MonoBehaviour {
	public GameObject multiplier2x;
	// Use this for initialization
	void Start () {
		// Upper bound is exclusive, so the roll is 0 to 4 and the 2x appears one time in five.
		if (Random.Range (0, 5) == 3) 
		{
			Initialize2x ();
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Initialize2x()
	{
		multiplier2x.SetActive (true); // setting the 2x multiplier active 
	}
}
