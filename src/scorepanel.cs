using UnityEngine;
using UnityEngine.UI;

public class scorepanel : MonoBehaviour {

    [HideInInspector]
    public float score;
    [HideInInspector]
    public float highscore;
    // Use this for initialization
    void Start () {
        // Defaults to 0 when nothing has been saved yet.
        highscore = PlayerPrefs.GetFloat("highscore", 0);
	}
	
	// Update is called once per frame
	void Update () {
        if (score>highscore)
        {
            highscore = score;
            // Saved each frame while the score keeps beating the record.
            PlayerPrefs.SetFloat("highscore", highscore);
        }
	}
}
