/*
 * Drives the endless-mode HUD and pause menu. Each frame it copies the player's star count, the
 * spawner's displayed score and the saved best score into paired Text fields. Its public methods
 * act as button handlers for pausing, resuming, quitting and loading scenes. Pausing sets
 * Time.timeScale to 0 and pauses the player's sounddest source, and resuming reverses both.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Infinite_Canvas_Screen : MonoBehaviour
{
	Infinte_Hasegon_Player infinite_hexagon_obj;

	public GameObject PauseScrn, infinteHaxegon_Player, Infinite_Spawn_gameobject;
	Infinite_Spawn infinite_spawn_obj;

	/// <summary>
	/// Indices 0 and 1 are written every frame, so each array needs at least two entries.
	/// </summary>
	public Text[] star_text;
	public Text[] score_text;
	public Text[] highscore_text;

	// Use this for initialization
	void Start () {
		infinite_hexagon_obj = infinteHaxegon_Player.GetComponent<Infinte_Hasegon_Player>();
		infinite_spawn_obj = Infinite_Spawn_gameobject.GetComponent<Infinite_Spawn>();
	}
	
	// Update is called once per frame
	void Update () {
		star_text[0].text = infinite_hexagon_obj.star_count.ToString();
		star_text[1].text = infinite_hexagon_obj.star_count.ToString();

		score_text[0].text =	Mathf.Round(infinite_spawn_obj.score_only_Show).ToString();
		score_text[1].text =	Mathf.Round(infinite_spawn_obj.score_only_Show).ToString();

		// The best score comes from the same PlayerPrefs key that Infinite_Spawn updates.
		highscore_text[0].text = Mathf.Round(PlayerPrefs.GetFloat("infinite_score")).ToString();
		highscore_text[1].text = Mathf.Round(PlayerPrefs.GetFloat("infinite_score")).ToString();
	}

	public void resume()
	{
		infinite_hexagon_obj.sounddest.Play();
		PauseScrn.SetActive(false);
		Time.timeScale = 1;
	}

	public void Pause()
	{
		infinite_hexagon_obj.sounddest.Pause();
		PauseScrn.SetActive(true);
		Time.timeScale = 0;
	}

	public void quit()
	{
		Application.Quit();
	}

	public void reload()
	{
		Time.timeScale=0.0f;
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		Time.timeScale=1.0f;
	}

	public void nextload()
	{
		Time.timeScale=0.0f;
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
		Time.timeScale=1.0f;
	}

	public void loadlevel(int index)
	{
		SceneManager.LoadScene(index);
		Time.timeScale=1.0f;
	}
}
