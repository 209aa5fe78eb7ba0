using UnityEngine;

public class coin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Coins that fall below y = -6 are removed, as are coins touching an enemy.
		if(transform.position.y < -6)
		{
			Destroy(gameObject);
		}
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.collider.tag=="enemy")
		{
			Destroy(gameObject);
		}
	}
}
