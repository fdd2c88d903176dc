using UnityEngine;

/// <summary>
/// Each physics step eases the camera toward a point 7 units above and 8 behind target, keeping its
/// own x, so it follows height and depth but not sideways.
/// </summary>
public class camFollow : MonoBehaviour {

    public Transform target;
	public float smoothTime=0.3F;
	private Vector3 velocity = Vector3.zero;
    void FixedUpdate()
    {


		Vector3 destination = target.position;

        destination.y = target.position.y + 7;
        destination.x = this.transform.position.x;
        
        destination.z = target.position.z - 8;
		transform.position = Vector3.SmoothDamp(transform.position,destination,ref velocity, smoothTime);
		
    }
  
}
