using UnityEngine;

public class initialspwan : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		transform.Translate(-8*Time.deltaTime,0,0);
		// Moves left 8 units per second and is removed 10 s after its first frame.
		Destroy(gameObject,10);
	}
}
