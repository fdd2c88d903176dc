using UnityEngine;

/// <summary>
/// Spins the object 1.5 degrees about z each frame. While BallMovement.magneteffectenabled is true
/// and the object named "Sphere" is within 8 units, it instead moves toward that object at 40 units
/// per second.
/// </summary>
public class coinrotation : MonoBehaviour {

public GameObject player;
	void Start () {
        player = GameObject.Find("Sphere");

	}

	void Update () {
     if (BallMovement.magneteffectenabled == true)
        {
            if (Vector3.Distance(transform.position, player.transform.position) < 8)
            {
                transform.position = Vector3.MoveTowards(transform.position, player.transform.position,40 * Time.deltaTime);

            }
            else
            {
                this.transform.Rotate (0,0,1.5f); // Rotateing the coins
            }
        }
        else
        {
			this.transform.Rotate (0,0,1.5f);/// Rotateing the coins
        }
	
	}
}
