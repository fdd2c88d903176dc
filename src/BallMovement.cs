using UnityEngine;

// The ball's own movement is not in this project; the scripts read these two flags of it.
public class BallMovement : MonoBehaviour {
	public static bool Playscreen;
	public static bool magneteffectenabled;
}
