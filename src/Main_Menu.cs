/*
 * Drives the main menu: it spins decorative sprites, shows saved totals and the endless-mode best
 * score, and swaps panels behind a splash fade. Buttons call Fade with a panel name. The coroutine
 * then fades the splash up, switches panels while the screen is covered, and fades the splash out.
 * The scene-loading methods leave the time scale at 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Main_Menu : MonoBehaviour
{
    public float rotate_speed;
    public Image Splash_image;
    public GameObject splash;
    public GameObject Level, main_menu, setting, help, character, status,play_Selection;
    public Text total_star, total_attempt, Total_bounce, Highscore;
    string selection_name;
    public Transform[] sprite;

    void Awake()
    {
        // Reset on entry so the spinning, the WaitForSeconds delays and the scaled-time fades run
        // even if a previous scene left time paused.
        Time.timeScale = 1;
    }
    void Update()
    {
        for (int i = 0; i < sprite.Length; i++)
        {
            sprite[i].Rotate(0, 0, 100 * Time.deltaTime);
        }
        // Values are reread from PlayerPrefs every frame, so totals saved elsewhere appear without
        // a refresh call.
        total_star.text = PlayerPrefs.GetInt("Total_Star") + "";
        Total_bounce.text = PlayerPrefs.GetInt("Total_Bounce") + "";
        total_attempt.text = PlayerPrefs.GetInt("Total_Try") + "";
        Highscore.text = Mathf.Round(PlayerPrefs.GetFloat("infinite_score")) + "";
    }
    public void quit()
    {
        Application.Quit();

    }
    public void nextload()
    {
        Time.timeScale = 0;
        SceneManager.LoadScene((SceneManager.GetActiveScene().buildIndex + 1));
        Time.timeScale = 1;
    }
    public void loadlevel(int index)
    {
        SceneManager.LoadScene(index);
        Time.timeScale = 1;

    }
    /// <summary>
    /// The name is kept in a field because the coroutine, started by its string name, takes no
    /// arguments.
    /// </summary>
    public void Fade(string selection_name)
    {
        this.selection_name = selection_name;
        splash.SetActive(true);
        StartCoroutine("Fading_start");
    }
    IEnumerator Fading_start()
    {
        // The splash starts half transparent and fades to opaque over 1.5 seconds; panels switch
        // after one second, while it mostly covers the screen.
        Splash_image.canvasRenderer.SetAlpha(0.5f);
        FadeIn();
        yield return new WaitForSeconds(1f);
        if (selection_name == "play_selection")
        {
            main_menu.SetActive(false);
            play_Selection.SetActive(true);
        }
       
        if (selection_name == "help")
        {
            main_menu.SetActive(false);
            help.SetActive(true);
        }
        if (selection_name == "setting")
        {
            main_menu.SetActive(false);
            setting.SetActive(true);
        }
        if (selection_name == "status")
        {
            main_menu.SetActive(false);
            status.SetActive(true);
        }
        if (selection_name == "level")
        {
            Level.SetActive(false);
            play_Selection.SetActive(false);
            character.SetActive(true);
        }
        if (selection_name == "level_play")
        {
            play_Selection.SetActive(false);
            Level.SetActive(true);
        }
        // "back" hides every other panel this script holds and shows the main menu.
        if (selection_name == "back")
        {
            character.SetActive(false);
            setting.SetActive(false);
            Level.SetActive(false);
            help.SetActive(false);
            status.SetActive(false);
            play_Selection.SetActive(false);
            main_menu.SetActive(true);
        }
        // A name matching none of the cases changes no panel but still plays the whole fade.
        FadeOut();
        yield return new WaitForSeconds(1f);
        // The splash object is switched off one second into the 1.5-second fade-out.
        splash.SetActive(false);
    }
    void FadeIn()
    {
        Splash_image.CrossFadeAlpha(1f, 1.5f, false);
    }
    void FadeOut()
    {
        Splash_image.CrossFadeAlpha(0, 1.5f, false);
    }
}
