using UnityEngine;

public class spawn : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        transform.Translate(-speed*Time.deltaTime, 0f, 0f);
        // Moves left and is destroyed once it passes x = -500 in world units.
        if (transform.position.x<-500)
        {
            Destroy(gameObject);
        }
	}

    public float speed;
}
