/*
 * Changes the endless-mode scenery over time. A random background colour and platform material are
 * picked at Start and again at 21, 50, 70 and 85 whole seconds. Camera tilting turns on after 30
 * seconds, its max rises to 15 and later to 20, and the sprite texture scrolls all the time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Infinte_whether : MonoBehaviour {

	SpriteRenderer spriterend;
	public GameObject cameraobj;
	Camera maincam;

	public float speeditself = 0.42f;

	public Color[] color;

	int Total_Time;

	bool materialchange =true;

	public Material[] plateform_material;
	// Use this for initialization
	void Start () {

		maincam = cameraobj.GetComponent<Camera>();
		spriterend = GetComponent<SpriteRenderer>();

		camerafollow_obj = cameraobj.GetComponent<camerafollow>();
		call_material_Color();
	}


	camerafollow camerafollow_obj;

	bool increaseCamera;

	// Update is called once per frame
	void Update () {
		Total_Time = (int)Time.timeSinceLevelLoad;

		// materialchange alternates, so each window fires once: the first second in a window that
		// matches the flag changes the look and flips the flag.
		if(Total_Time > 20 && Total_Time < 50 && materialchange )
		{
			call_material_Color();
			materialchange=false;
		}

		if(Total_Time > 49 && Total_Time < 70 && !materialchange)
		{
			call_material_Color();
			materialchange=true;
		}

		if(Total_Time > 69 && Total_Time < 85 && materialchange)
		{
			call_material_Color();
			materialchange=false;
		}

		if(Total_Time > 84 && !materialchange)
		{
			call_material_Color();
			materialchange=true;
		}



		if(Total_Time > 30 && !increaseCamera)
		{
			camerafollow_obj.increase = true;
			increaseCamera = true;
		}
		if(Total_Time > 50 && Total_Time < 66)
		{
			camerafollow_obj.max = 15;
		}

		if(Total_Time > 75)
		{
			camerafollow_obj.max = 20;
		}
		
		// The offset follows Time.time, so scrolling halts while timeScale is 0.
		spriterend.material.mainTextureOffset = new Vector2(Time.time * speeditself,0);
	}

	void call_material_Color()
	{
		maincam.backgroundColor = color[Random.Range(0,color.Length)];
		spriterend.material = plateform_material[Random.Range(0,plateform_material.Length)];
	}
}
