/*
 * Controls the player in numbered levels, using the same bounce and death rules as the endless
 * player plus a win path. A won trigger saves stars and level unlock progress to PlayerPrefs, then
 * shows the level panel after a delay. A death hides the player, spawns the destroy particles and
 * reloads the current scene. Collected stars live in the start_Rotate counter found at Start, and
 * star_Locker checks that running count against the level's saved record after each pickup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class haxagonPlayer : MonoBehaviour {

	public Sprite[] sprite;

	public float velocityy = 5;
	public GameObject counting_image;
	public bool isgrounded;
	bool canBounce;

	Rigidbody2D rbhax;
	SpriteRenderer sprend;

	public GameObject pausescreen;
	Camera cam_Light;

	public GameObject Panel_Level;
	 /// <summary>
	 /// level_Star_Count holds this level's saved record; temp_level_star_count counts pickups made
	 /// after the running total passed that record.
	 /// </summary>
	 int level_Star_Count=0, temp_level_star_count=0;
	 start_Rotate star;

	int total_temp_Star=0;

	public GameObject destroyparticle;
	public AudioSource soundwon, sounddest, sounddeath;


	bool won;
	// Use this for initialization
	void Awake()
	{
		// The try counter is bumped in Awake, so every scene load, including the reload after
		// death, counts as a try.
		PlayerPrefs.SetInt("Total_Try", PlayerPrefs.GetInt("Total_Try") + 1);
		Time.timeScale = 1;
		sprend = GetComponent<SpriteRenderer>();
		sprend.color = Color.white;
		spriteselect();
	}
	void Start () {
		sounddest.Play();
		won = false;
		rbhax = GetComponent<Rigidbody2D>();
		sprend = GetComponent<SpriteRenderer>();
		// star must be found before star_Locker runs, because every case there reads
		// star.star_Count.
		star = FindObjectOfType<start_Rotate>();
		// This call comes before any pickup, so a start_Rotate count already above the record adds
		// one to temp_level_star_count.
		star_Locker();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(canBounce)
		{

				PlayerPrefs.SetInt("Total_Bounce", PlayerPrefs.GetInt("Total_Bounce") + 1);
				// canBounce is set in Update and used here on the next physics step; velocityy
				// goes back to 5, so a boost lasts one jump.
				rbhax.AddForce(Vector3.up * velocityy * rbhax.mass *rbhax.gravityScale * 20);
				isgrounded=false;
				canBounce=false;
				velocityy=5;
		}
	}

	void Sound()
	{
		sounddest.Stop();
		sounddeath.enabled = true;
	}
	void Update()
	{
		destroyparticle.transform.position = transform.position;
		if(Input.GetMouseButton(0) && isgrounded || Input.GetKey(KeyCode.Space) && isgrounded)
		{
			canBounce=true;
		}

		// Being pushed back past x = -2.5 counts as a death, once: the sprite is hidden until the reload.
		if(transform.position.x < -2.5f && sprend.enabled)
		{
			StartCoroutine("sceneloadDestroy");
		}
	}

	void OnCollisionEnter2D(Collision2D col)
	{
			if(col.collider.tag == "Finish")
		{
			isgrounded=true;
		}

		if(col.collider.tag=="enemy")
		{
		StartCoroutine("sceneloadDestroy");
		}

	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "coion")
		{
			star.star_Count++;
			star_Locker();

			Destroy(col.gameObject);
		}

		// won is set before the coroutine starts, so sceneloadDestroy takes the panel branch
		// instead of reloading, and levelmanager saves progress first.
		if(col.tag == "won")
		{
			won = true;
			sounddest.Stop();
			levelmanager();
			soundwon.Play();
			StartCoroutine("sceneloadDestroy");
		}

		if(col.tag == "score")
		{
			velocityy = 10;
			canBounce = true;
		}

		// Bouncekey boosts only if the mouse is held as the trigger is entered; holding Space does
		// not count.
		if(col.tag == "Bouncekey" && Input.GetMouseButton(0))
		{
			velocityy =10;
			canBounce = true;
		}
	}

	IEnumerator sceneloadDestroy()
	{
		// The build index is read first, so the reload targets the scene that was active when the
		// sequence began.
		int level = SceneManager.GetActiveScene().buildIndex;

		Time.timeScale = .5f;

		// Time is halved first, and WaitForSeconds uses scaled time, so the 2 seconds here last 4
		// real seconds and the 0.5 below lasts 1.
		if(won){
			yield return new WaitForSeconds(2);
			Time.timeScale = 1f;

			counting_image.SetActive(false);
			Panel_Level.SetActive(true);
			pausescreen.SetActive(false);
		}
		else
		{
		Sound();

		sprend.enabled = false;
		GetComponentInChildren<ParticleSystem>().Stop();
		Instantiate(destroyparticle, transform.position, Quaternion.identity );
		yield return new WaitForSeconds(.5f);

		Time.timeScale = 1f;

		SceneManager.LoadScene(level);
		}

	}

	void levelmanager()
	{
		// Lifetime Total_Star gains this run's whole start_Rotate count, while the per-level
		// record below is the old record plus new pickups.
		PlayerPrefs.SetInt("Total_Star", PlayerPrefs.GetInt("Total_Star",0) + (int)star.star_Count);


		switch(SceneManager.GetActiveScene().buildIndex)
		{
			case 1:
			// Example: with a record of 2, collecting 4 stars raises temp to 2 (on the 3rd and 4th
			// pickups), so 4 is saved. Every case raises playerlevel only if it is lower, so it
			// never goes down.
			PlayerPrefs.SetInt("level1star",level_Star_Count+temp_level_star_count);
			if(PlayerPrefs.GetInt("playerlevel") < 2)
			PlayerPrefs.SetInt("playerlevel",2);
			break;

			case 2:
			PlayerPrefs.SetInt("level2star",level_Star_Count+temp_level_star_count);
			if(PlayerPrefs.GetInt("playerlevel") < 3)
			PlayerPrefs.SetInt("playerlevel",3);			
			break;

			case 3:
			PlayerPrefs.SetInt("level3star",level_Star_Count+temp_level_star_count);
			if(PlayerPrefs.GetInt("playerlevel") < 4)
			PlayerPrefs.SetInt("playerlevel",4);
			break;

			case 4:
			PlayerPrefs.SetInt("level4star",level_Star_Count+temp_level_star_count);
			if(PlayerPrefs.GetInt("playerlevel") < 5)
			PlayerPrefs.SetInt("playerlevel",5);
			break;

			case 5:
			PlayerPrefs.SetInt("level5star",level_Star_Count+temp_level_star_count);
			if(PlayerPrefs.GetInt("playerlevel") < 6)
			PlayerPrefs.SetInt("playerlevel",6);
			break;

			case 6:
			PlayerPrefs.SetInt("level6star",level_Star_Count+temp_level_star_count);
			if(PlayerPrefs.GetInt("playerlevel") < 7)
			PlayerPrefs.SetInt("playerlevel",7);
			break;

			case 7:
			PlayerPrefs.SetInt("level7star",level_Star_Count+temp_level_star_count);
			if(PlayerPrefs.GetInt("playerlevel") < 8)
			PlayerPrefs.SetInt("playerlevel",8);
			break;

			case 8:
			PlayerPrefs.SetInt("level8star",level_Star_Count+temp_level_star_count);
			if(PlayerPrefs.GetInt("playerlevel") < 9)
			PlayerPrefs.SetInt("playerlevel",9);
			break;

			case 9:
			PlayerPrefs.SetInt("level9star",level_Star_Count+temp_level_star_count);
			if(PlayerPrefs.GetInt("playerlevel") < 10)
			PlayerPrefs.SetInt("playerlevel",10);
			break;
			
			case 10:
			PlayerPrefs.SetInt("level10star",level_Star_Count+temp_level_star_count);
			if(PlayerPrefs.GetInt("playerlevel") < 9)
			PlayerPrefs.SetInt("playerlevel",9);
			break;
		}
	}

	void star_Locker()
	{
		total_temp_Star++;
		// Build index is the level number; only indices 1 to 10 have a record here, and other
		// indices leave the counts unchanged.
		switch(SceneManager.GetActiveScene().buildIndex)
		{
			case 1:
			level_Star_Count = PlayerPrefs.GetInt("level1star");
			// The record is read again at each pickup, but levelmanager writes it only on a win,
			// so it stays fixed during the run.
			if(star.star_Count > level_Star_Count)
			{
				temp_level_star_count++;
			}
			break;
			
			case 2:
			level_Star_Count =  PlayerPrefs.GetInt("level2star");
			if(star.star_Count > level_Star_Count)
			{
				temp_level_star_count ++;
			}
			break;

			case 3:
			level_Star_Count = PlayerPrefs.GetInt("level3star");
			if(star.star_Count > level_Star_Count)
			{
				temp_level_star_count++;
			}
			break;

			case 4:
			level_Star_Count = PlayerPrefs.GetInt("level4star");
			if(star.star_Count >level_Star_Count)
			{
				temp_level_star_count++;
			}
			break;

			case 5:
			level_Star_Count = PlayerPrefs.GetInt("level5star");
			if(star.star_Count >level_Star_Count)
			{
				temp_level_star_count++;
			}
			break;

			case 6:
			level_Star_Count = PlayerPrefs.GetInt("level6star");
			if(star.star_Count >level_Star_Count)
			{
				temp_level_star_count++;
			}
			break;

			case 7:
			level_Star_Count = PlayerPrefs.GetInt("level7star");
			if(star.star_Count >level_Star_Count)
			{
				temp_level_star_count++;
			}
			break;

			case 8:
			level_Star_Count = PlayerPrefs.GetInt("level8star");
			if(star.star_Count >level_Star_Count)
			{
				temp_level_star_count++;
			}
			break;

			case 9:
			level_Star_Count = PlayerPrefs.GetInt("level9star");
			if(star.star_Count >level_Star_Count)
			{
				temp_level_star_count++;
			}
			break;

			case 10:
			level_Star_Count = PlayerPrefs.GetInt("level10star");
			if(star.star_Count >level_Star_Count)
			{
				temp_level_star_count++;
			}
			break;

		}
	}

	void spriteselect(){
		sprend.sprite = sprite[spriteselector.sprite_number];
	}
}
