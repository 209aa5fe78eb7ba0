/*
 * Controls the endless-mode player. Input while grounded sets a flag that FixedUpdate turns into
 * one upward push, and trigger tags count stars or force a stronger bounce. Hitting an enemy or
 * falling behind x = -2.5 runs a death coroutine, which stops the spawner's score, slows and then
 * freezes time, and opens one of two end panels depending on whether the run reached the saved
 * best score. Lifetime counters for tries, bounces and stars are kept in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Infinte_Hasegon_Player : MonoBehaviour {

	public Sprite[] sprite;

	public float velocityy = 5;
	public bool isgrounded;
		public GameObject destroyparticle;
		public AudioClip[] sound;
	bool canBounce;
public	AudioSource sounddest, sounddeath,soundHighscore;
	Rigidbody2D rbhax;
	SpriteRenderer sprend;
	[HideInInspector]
	public int star_count;
	public GameObject After_Death_Panel, After_Death_Panel1;
	public Text Star_countText;
	Infinite_Spawn infinite_spawn_obj;
	public GameObject infinite_spawn, highscore,starimage,pause_panel;
	
	// Use this for initialization
	void Awake()
	{
		Time.timeScale = 1;
		
		sprend = GetComponent<SpriteRenderer>();
		sprend.color = Color.white;
		spriteselect();

	}
	void Start () {
		PlayerPrefs.SetInt("Total_Try", PlayerPrefs.GetInt("Total_Try") + 1);
		sounddest.clip = sound[Random.Range(0,sound.Length)];
		sounddest.Play();
		rbhax = GetComponent<Rigidbody2D>();
		infinite_spawn_obj = infinite_spawn.GetComponent<Infinite_Spawn>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(canBounce)	
		{

				PlayerPrefs.SetInt("Total_Bounce", PlayerPrefs.GetInt("Total_Bounce") + 1);
				// Multiplying by mass cancels the body's mass, so the speed gained depends only on
				// velocityy and gravityScale; velocityy then returns to 5, so a boost lasts one
				// jump.
				rbhax.AddForce(Vector3.up * velocityy * rbhax.mass *rbhax.gravityScale * 20);
				isgrounded=false;
				canBounce=false;
				velocityy=5;
		}
	}

	void Update()
	{
		destroyparticle.transform.position = transform.position;
		if(Input.GetMouseButton(0) && isgrounded || Input.GetKey(KeyCode.Space) && isgrounded)
		{
			canBounce=true;
		}

		// The death coroutine hides the sprite at once, which keeps this check from restarting it
		// every frame.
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
			star_count++;
			PlayerPrefs.SetInt("Total_Star", PlayerPrefs.GetInt("Total_Star") + 1);
			Star_countText.text = star_count.ToString();
			Destroy(col.gameObject);
		}

		if(col.tag == "score")
		{
			velocityy = 10;
			canBounce = true;
		}

		if(col.tag == "Bouncekey" && Input.GetMouseButton(0))
		{
			velocityy =10;
			canBounce = true;
		}
	}

	IEnumerator sceneloadDestroy()
	{
		infinite_spawn_obj.timeroff = false;
		sounddest.Stop();
		sounddeath.enabled = true;

		Time.timeScale = .5f;

		sprend.enabled = false;
		GetComponentInChildren<ParticleSystem>().Stop();
		Instantiate(destroyparticle, transform.position, Quaternion.identity );
		yield return new WaitForSeconds(.5f);
		starimage.SetActive(false);
		pause_panel.SetActive(false);
		Time.timeScale = 0f;

		
		// Uses <= because Infinite_Spawn already copied any higher score into infinite_score, so a
		// new best shows up as equality.
		if(PlayerPrefs.GetFloat("infinite_score") <= infinite_spawn_obj.score_only_Show)
		{
			soundHighscore.enabled = true;
			After_Death_Panel1.SetActive(true);
		}
		else
		{
			After_Death_Panel.SetActive(true);
		}


	}
	
	void spriteselect(){
		sprend.sprite = sprite[spriteselector.sprite_number];
	}
}
