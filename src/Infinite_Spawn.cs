/*
 * Runs the endless mode. Repeating invokes spawn obstacles and stars, while Update advances the
 * score, saves a new best score, and moves the range of obstacle prefabs as time passes. Setting
 * timeroff to false freezes the score, which the player does on death.
 */
using UnityEngine;
using UnityEngine.UI;

public class Infinite_Spawn : MonoBehaviour {
	public GameObject[] prefeb;
	public GameObject spwanpoint;
	public GameObject spawnpoint_STAR;

	public float invoketime;
	public float ratetime;

	[HideInInspector]
	public float score = 0, score_only_Show =0;

	public GameObject highscore_text;

	public Text score_text;

	bool highscorechange=true;

	public bool timeroff=true;
	// Use this for initialization
	void Start () {
		InvokeRepeating("Create_Obstacle", invoketime, ratetime);
		InvokeRepeating("Create_Star", star_ivoke_time, star_rate_time);
		part1 =true;

	}

	bool part1, part2, part3, part4, part5, part6;

	int start_select_prefab =0, end_select_prefab=0;
	// Update is called once per frame
	void Update () {
		if(timeroff)
		{
		score = Time.timeSinceLevelLoad;

		// The displayed score grows by 36 points per second of scaled time, whatever the frame
		// rate.
		score_only_Show +=36 * Time.deltaTime;
		}

		score_text.text = Mathf.Round(score_only_Show).ToString();

		if(Mathf.Round(PlayerPrefs.GetFloat("infinite_score")) < Mathf.Round(score_only_Show))
		{
			PlayerPrefs.SetFloat("infinite_score", (score_only_Show));
			if(highscorechange)
			{
				highscore_text.SetActive(true);
				Destroy(highscore_text,3);
				highscorechange = !highscorechange;
			}
		}

		// Phases switch on seconds since level load. At first prefabs 0–4 are used, then past 15 s
		// 0–9, past 29 s 10–14, past 44 s 5–19, past 59 s 15–24, and past 74 s 0–26.
		if(score > 15 && score < 30)
		{
			part1 =false;
			part2 = true;
		}

		if(score > 29 && score < 45)
		{
			part2 =false;
			part3 = true;
		}

		if(score > 44 && score < 60)
		{
			part3 =false;
			part4 = true;
		}

		if(score > 59 && score < 75)
		{
			part4 =false;
			part5 = true;
		}

		if(score > 74)
		{
			part5 =false;
			part6 = true;
		}

		if(part1)
		{
			start_select_prefab = 0;
			end_select_prefab = 5;
		}

		if(part2)
		{
			start_select_prefab = 0;
			end_select_prefab = 10;
		}

		if(part3)
		{
			start_select_prefab = 10;
			end_select_prefab = 15;
		}

		if(part4)
		{
			start_select_prefab=5;
			end_select_prefab=20;
		}

		if(part5)
		{
			start_select_prefab = 15;
			end_select_prefab =25;
		}

		if(part6)
		{
			start_select_prefab=0;
			end_select_prefab=27;
		}
		
	}

	void Create_Obstacle()
	{
		// Random.Range with ints excludes the upper bound, so the last phase can pick index 26 of
		// prefeb.
		Instantiate(prefeb[Random.Range(start_select_prefab,end_select_prefab)],spwanpoint.transform.position,Quaternion.identity);
	}

	public GameObject star_prefab;
	public float star_ivoke_time, star_rate_time;
	void Create_Star()
	{
		Instantiate(star_prefab,spawnpoint_STAR.transform.position,Quaternion.identity);
	}
}
