using UnityEngine;

public class destroyObject : MonoBehaviour {

SpriteRenderer rend;
	// Use this for initialization
	void Start () {
		rend = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.x < -10)
		{
			Destroy(gameObject);
		}

		// Hidden while right of x = 12 and shown once it scrolls into view.
		if(transform.position.x > 12)
		{
			rend.enabled = false;
		}
		else
		{
			rend.enabled = true;
		}
	}
}
