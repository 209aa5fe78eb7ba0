/*
 * Turns the first star_Count images green and spins them at star_Speed times 20 degrees a second;
 * a fractional count rounds up, so 2.5 affects three images.
 */
using UnityEngine;
using UnityEngine.UI;
public class start_Rotate : MonoBehaviour
{

    public Image[] Images;
    public float star_Count;
    public float star_Speed;
    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < star_Count; i++)
        {
            Images[i].color = Color.green;

            Images[i].transform.Rotate(0, 0, star_Speed * Time.deltaTime * 20f);
        }

    }
}
