/*
 * Sets up the level-select screen from saved progress when it loads. Buttons up to the stored
 * "playerlevel" become pressable and later ones are switched off. Each level's saved star count
 * tints that many of its star images red.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelUnlocked : MonoBehaviour
{
    public Button[] level_button;
    public Image[] starimage;
    // Use this for initialization
    void Awake()
    {
        // With no saved level, only the first button is switched on; the others keep the state the
        // scene gave them.
        if (PlayerPrefs.GetInt("playerlevel") <= 0)
        {
            level_button[0].interactable = true;
        }
        else
        {
            // Example: playerlevel 3 enables buttons 0 to 2 here, and the next loop disables
            // button 3 onward.
            for (int i = 0; i <= PlayerPrefs.GetInt("playerlevel") - 1; i++)
            {
                level_button[i].interactable = true;
            }
            for (int i = PlayerPrefs.GetInt("playerlevel"); i < level_button.Length; i++)
            {
                level_button[i].interactable = false;
            }
        }
        // Star images come three per level, so level n starts at index 3(n-1); level3star = 2
        // colours starimage[6] and starimage[7].
        for (int i = 0; i < PlayerPrefs.GetInt("level1star"); i++)
        {
            starimage[i].color = Color.red;
        }
        for (int i = 0; i < PlayerPrefs.GetInt("level2star"); i++)
        {
            starimage[i + 3].color = Color.red;
        }
        for (int i = 0; i < PlayerPrefs.GetInt("level3star"); i++)
        {
            starimage[i + 6].color = Color.red;
        }
        for (int i = 0; i < PlayerPrefs.GetInt("level4star"); i++)
        {
            starimage[i + 9].color = Color.red;
        }
        for (int i = 0; i < PlayerPrefs.GetInt("level5star"); i++)
        {
            starimage[i + 12].color = Color.red;
        }
        for (int i = 0; i < PlayerPrefs.GetInt("level6star"); i++)
        {
            starimage[i + 15].color = Color.red;
        }
        for (int i = 0; i < PlayerPrefs.GetInt("level7star"); i++)
        {
            starimage[i + 18].color = Color.red;
        }
        for (int i = 0; i < PlayerPrefs.GetInt("level8star"); i++)
        {
            starimage[i + 21].color = Color.red;
        }
        for (int i = 0; i < PlayerPrefs.GetInt("level9star"); i++)
        {
            starimage[i + 24].color = Color.red;
        }
    }
}
