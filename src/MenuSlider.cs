/*
 * Slides a row of menu buttons between fixed anchor objects when the arrows are pressed.
 * click_count records the step, and Update keeps each arrow enabled only within range. While a
 * move is flagged, Update lerps every button toward its anchor with a growing factor.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuSlider : MonoBehaviour
{

    public Button[] menubuttn;

    public GameObject[] desiredlocatn;
    [Range(0f, 1f)]
    public float timelrp;
    public float INSPECTORtimelrp;

    Vector3[] tempos;

    bool B_left_Click;
    bool B_right_Click;

    public Button B_left;
    public Button B_right;

    int length_select;

    int click_count;

    // Use this for initialization
    void Start()
    {
        length_select = menubuttn.Length-1;
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each arrow is disabled once click_count reaches its end, menubuttn.Length-1 or 0.
        if (click_count >= menubuttn.Length-1)
        {
            B_left.interactable = false;
        }
        else
        {
            B_left.interactable = true;
        }

        if (click_count <= 0)
        {
            B_right.interactable = false;
        }
        else
        {
            B_right.interactable = true;
        }

        if (B_left_Click)
        {
            // timelrp grows by INSPECTORtimelrp each frame; once past 1 it resets to 0 and the
            // move ends, so that last frame lerps with factor 0.
            timelrp += INSPECTORtimelrp;
            if (timelrp > 1)
            {
                timelrp = 0;
                B_left_Click = false;
            }

            for (int i = 0; i < menubuttn.Length; i++)
            {
                // length_select is kept between frames and cycles from menubuttn.Length-1 up to
                // desiredlocatn.Length-1, offset by click_count.
                menubuttn[i].transform.position = Vector3.Lerp(menubuttn[i].transform.position, desiredlocatn[length_select - click_count].transform.position, timelrp);
                // Example with 3 buttons and 5 anchors: length_select runs 2, 3, 4 for buttons 0
                // to 2, then wraps to 1 and the increment brings it back to 2 for the next frame.
                if (length_select  == desiredlocatn.Length-1)
                {
                    length_select = menubuttn.Length-2;
                    
                }
                length_select++;
            }

        }
    }

    public void B_left_button_click()
    {
        click_count++;
        B_left_Click = true;
    }

    public void B_right_button_click()
    {
        
        click_count--;
        // Both arrows raise the same flag; only the change to click_count makes the direction
        // differ.
        B_left_Click = true;
    }
}
