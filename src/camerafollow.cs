/*
 * Moves the camera vertically toward the target when it drifts three units away. While increase or
 * decrease is set, it rocks the z rotation between about 1 degree and max at 6 degrees per second.
 */
using UnityEngine;

public class camerafollow : MonoBehaviour {
	public Transform target;
	public float time;

	public bool increase;
	public bool decrease;

	public float max;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	if (target.position.y >= transform.position.y + 3) {
		// A Slerp toward a point one unit away moves the camera only the fraction time of that
		// unit each frame.
		transform.position = Vector3.Slerp (transform.position, new Vector3 (transform.position.x, transform.position.y+1 , transform.position.z), time);
		}
		
		if (target.position.y <= transform.position.y - 3) {
		transform.position = Vector3.Slerp (transform.position, new Vector3 (transform.position.x, transform.position.y-1 , transform.position.z), 0.2f);
		}

		float angle = transform.eulerAngles.z;

		if(increase)
		{
			transform.Rotate(0,0,6*Time.deltaTime);
			if(angle > max)
			{
				increase = false;
				decrease = true;
			}
		}

		if(decrease)
		{
			transform.Rotate(0,0,-6*Time.deltaTime);
			if(angle < 1)
			{
				decrease = false;
				increase = true;
			}
		}
	}
}
