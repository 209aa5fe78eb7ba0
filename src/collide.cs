using UnityEngine;

public class collide : MonoBehaviour {

		
	// Update is called once per frame
	void Update () {
		// Removes the object once it scrolls past x = -10.
		if(transform.position.x < -10)
		{
			Destroy(gameObject);
		}

	}

	
}
