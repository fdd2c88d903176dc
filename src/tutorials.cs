using UnityEngine;

public class tutorials : MonoBehaviour {
	public GameObject Instruction;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	//this is called when track change is detected to display the swipe change tutorial 
	public void ChangeDirection()
	{
		if ((PlayerPrefs.GetInt ("firsttime", 0) !=3))
		{
			// The delay runs in scaled time, so it won't fire while paused; the hint then stops
			// time itself.
			Invoke("Delayinstructions",0.5f);
		}
	}
	void Delayinstructions()
	{
		Instruction.SetActive (true);         // seting the instruction active 
		Time.timeScale = 0;
	}

}
