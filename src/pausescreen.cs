/*
 * Handles the pause menu: Pause freezes the game clock and pauses the player's sounddest audio,
 * resume reverses both, and the load methods restart, advance or jump to a build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class pausescreen : MonoBehaviour
{
    haxagonPlayer soundobj;
    public GameObject PauseScrn;

    void Start()
    {
        // Looked up once here, so resume and Pause need a haxagonPlayer in the scene.
        soundobj = FindObjectOfType<haxagonPlayer>();
    }
    public void resume()
    {
        soundobj.sounddest.Play();
        PauseScrn.SetActive(false);
        Time.timeScale = 1;
    }
    public void Pause()
    {
        soundobj.sounddest.Pause();
        PauseScrn.SetActive(true);
        Time.timeScale = 0;
    }
    public void quit()
    {
        Application.Quit();
    }
    public void reload()
    {
        // LoadScene takes effect after this method returns, so the scale is already back to 1 when
        // the reloaded scene starts.
        Time.timeScale = 0;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Time.timeScale = 1;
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
}
