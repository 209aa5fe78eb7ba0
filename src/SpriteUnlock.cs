/*
 * Runs the character-unlock screen. Awake greys out and locks the slots whose saved flag is 0. A
 * press calls starrequired with the cost and check with the slot; on the next frame Update either
 * opens the buy panel or loads the level chosen through spriteselector. buy spends saved stars,
 * shows the sprite and saves the unlock flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SpriteUnlock : MonoBehaviour {
    public Sprite[] sprite;
    public Image[] buttonImage;
    public Image[] imagelock;
    public GameObject Buy_Panel;
    public GameObject No_Panel;
    public GameObject smile;
    int Total_Star;
    bool locked = false;
    bool yes_You_Can_load;
    public Text star_Counting_Text;
    public string[] sprite_String;
    int starneed;
    int spritenumber;
    public Text starNeed_Text;
    public GameObject Loading_Bar;

    void Awake()
    {
        // Only slots 1 to 15 are read; slot 0 is left as the scene sets it.
        for (int i = 1; i <= 15; i++)
        {

            if (PlayerPrefs.GetInt(sprite_String[i]) == 0)
            {
                buttonImage[i].color = Color.gray;
                imagelock[i].enabled = true;
            }
            else
            {
                buttonImage[i].color = Color.white;
                buttonImage[i].sprite = sprite[i];
                imagelock[i].enabled = false;
            }
        }
    }
    // Use this for initialization
    void Start () {
        Total_Star = PlayerPrefs.GetInt("Total_Star");
        ShowStarText(Total_Star);
        Debug.Log(Total_Star);
    }	
	// Update is called once per frame
	void Update () {
        // Requests are handled here rather than in check, so the panel text uses whatever starneed
        // holds by this frame.
        if (locked == true)
        {
            smile.SetActive(false);
            Buy_Panel.SetActive(true);
            starNeed_Text.text = "You Need " + starneed + " Stars...";
            locked = false;
        }else if (yes_You_Can_load)
        {
            yes_You_Can_load = false;
            // Loads the build index held in the static spriteselector.levelNumber, which is set
            // through levelselect.
            SceneManager.LoadScene((spriteselector.levelNumber));
            gameObject.SetActive(false);
            Loading_Bar.SetActive(true);
        }
    }
    public void check(int spriteNumber)
    {
        spritenumber = spriteNumber;
        // A visible lock icon marks the slot as still locked.
        if(imagelock[spritenumber].IsActive())
        {
            locked = true;
        }else
        {
            yes_You_Can_load = true;
            locked = false;
        }
        
    }
    public void starrequired (int starNeed)
    {
        starneed = starNeed;
    }
    public void buy()
    {
        Debug.Log(PlayerPrefs.GetInt("Total_Star"));
        // Compares against the stored total, not the Total_Star field, which is filled only in
        // Start.
        if (PlayerPrefs.GetInt("Total_Star") >= starneed)
        {
            imagelock[spritenumber].enabled = true;
            PlayerPrefs.SetInt("Total_Star", PlayerPrefs.GetInt("Total_Star") - starneed);
            ShowStarText(PlayerPrefs.GetInt("Total_Star"));
            buttonImage[spritenumber].sprite = sprite[spritenumber];
            buttonImage[spritenumber].color = Color.white;
            imagelock[spritenumber].enabled = false;
            // Saving 1 under the slot's key makes Awake show it unlocked on later loads.
            PlayerPrefs.SetInt(sprite_String[spritenumber], 1);
            smile.SetActive(true);
            Buy_Panel.SetActive(false);
        }else
        {
            Buy_Panel.SetActive(false);
            No_Panel.SetActive(true);
        }
    }
    public void I_dont_want ()
    {
        smile.SetActive(true);
        Buy_Panel.SetActive(false);
    }
    void ShowStarText(int stars)
    {
        // For example, 12 stars shows as "-12".
        star_Counting_Text.text = "-" + stars;
    }
}
