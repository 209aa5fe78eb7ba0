/*
 * Handles the settings sliders: one picks the camera background from Background_color, one colours
 * the three background images, and one sets the camera's music volume.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class setting : MonoBehaviour {
    public GameObject Camera_Gameobj;
    Camera cam;

    public Color[] Background_color;
    public Image[] background;

    public Slider[] slider_back;
    AudioSource music;

    void Start()
    {
        music = Camera_Gameobj.GetComponent<AudioSource>();
        cam = Camera_Gameobj.GetComponent<Camera>();
    }

    public void change_Back_color()
    {
        // The float slider value is truncated, so 2.7 picks Background_color[2]; the slider range
        // has to stay within the array.
        int x = (int)slider_back[0].value;
        cam.backgroundColor = Background_color[x];


    }

    public void change_Grass_color()
    {
        int x = (int)slider_back[1].value;
        background[0].color = Background_color[x];
        background[1].color = Background_color[x];
        background[2].color = Background_color[x];
    }

    public void change_Music_Audio()
    {
        music.volume = slider_back[2].value;
    }
}
