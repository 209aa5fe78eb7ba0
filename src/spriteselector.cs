/*
 * Static fields carry the chosen level index and character number across scenes for SpriteUnlock
 * and particle_color.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class spriteselector : MonoBehaviour {
    [HideInInspector]
   public static int levelNumber ;

    public static int sprite_number = 0;
    public void levelselect (int levelselect)
    {
        levelNumber = levelselect;
    }
    public void spritenumber(int number)
    {
        sprite_number = number;
    }
}
