/*
 * Scrolls a star left, destroying it and its parent past x = -10, below y = -7 or on hitting an
 * enemy; touching Finish turns it into a kinematic trigger.
 */
using UnityEngine;

public class infinite_star : MonoBehaviour {

	public GameObject parent;

	// Update is called once per frame
	void Update () {
		transform.Translate(-8*Time.deltaTime,0,0);
		if(transform.position.x < -10)
		{
			Destroy(parent);
			Destroy(gameObject);
		}

		if(transform.position.y < -7)
		{
			Destroy(parent);
			Destroy(gameObject);
		}
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.collider.tag=="enemy")
		{
			Destroy(parent);
			Destroy(gameObject);
		}

		if(col.collider.tag=="Finish")
		{
			GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
			GetComponent<BoxCollider2D>().isTrigger = true;
		}
	}
}
