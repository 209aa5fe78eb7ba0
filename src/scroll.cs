/*
 * Scrolls this sprite's texture sideways and fills a progress image in timed steps. The fill is
 * shown as a percentage, changes the camera background at thresholds, and starts the score image's
 * animator when full.
 */
using UnityEngine;
using UnityEngine.UI;

public class scroll : MonoBehaviour {

    SpriteRenderer spriterend;
    public GameObject imageUI;
    [HideInInspector]
    public float timer;
    [HideInInspector]
    public Image  imagecomp;
    public Text scoretext;

    public Image imageScore;

    public GameObject cameraobj;
    Camera maincam;

    public Color color1;
    public Color color2;

    public float speeditself = 1f;
    // Use this for initialization
    void Start () {
        maincam = cameraobj.GetComponent<Camera>();
        spriterend = GetComponent<SpriteRenderer>();
        imagecomp = imageUI.GetComponent<Image>();
        // fill_progress adds 0.011 to the fill every half second, starting after a one-second
        // delay.
        InvokeRepeating("fill_progress", 1f, 0.5f);
        imageScore.GetComponent<Animator>().enabled = false;
        scoretext.text = "0%";
        
    }
	
	// Update is called once per frame
	void Update () {
        spriterend.material.mainTextureOffset = new Vector2(Time.time * speeditself, 0f);
        scoretext.text = Mathf.RoundToInt(timer*100) + "%";
        if (Mathf.RoundToInt(timer * 100) >99)
        {
            imageScore.GetComponent<Animator>().enabled = true;
        }
        // From an empty fill, step 33 (0.363, shown 36%) picks color1 and step 69 (0.759, 76%)
        // picks color2; color2 is set last, so it wins above 75%.
        if (Mathf.RoundToInt(timer * 100) >35)
        {
            maincam.backgroundColor = color1;
        }
        if (Mathf.RoundToInt(timer * 100) > 75)
        {
            maincam.backgroundColor = color2;
        }
    }

    void fill_progress ()
    {
        imagecomp.fillAmount += 0.011f;
        timer = imagecomp.fillAmount;
    }
}
