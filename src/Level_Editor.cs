/*
 * Scrolls an object left at 8 units per second, moving it to the next pos waypoint after each
 * Bound hit, and hides it while x is beyond 12.
 */
using UnityEngine;

public class Level_Editor : MonoBehaviour {

	public Transform[] pos;
	public int pos_count;
	public int What_should_be_Minus;

	SpriteRenderer rend;
	public bool collide = true;
	// Use this for initialization
	void Start () {
		rend = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if(this.collide)
		{
			transform.position = pos[pos_count].position;
			this.collide=false;
		}
		transform.Translate(-8*Time.deltaTime,0,0);

		if(transform.position.x > 12)
		{
			rend.enabled = false;
		}
		else
		{
			rend.enabled = true;
		}
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.collider.tag =="Bound")
		{
			pos_count++;
			// With pos_count starting at 0, 5 waypoints and 1 subtracted, the fourth Bound hit
			// destroys the object.
			if(pos_count == pos.Length- What_should_be_Minus)
			{
			Destroy(gameObject);
			}

			this.collide = true;
		}
	}
}
