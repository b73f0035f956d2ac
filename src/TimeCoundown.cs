/*
 * Counts the time field down each frame and shows it as minutes and seconds. When paused or at
 * zero, it shows the gray pause overlay, and once time has run out it also shows the game-complete
 * dialog.
 */
using UnityEngine;

public class TimeCoundown : MonoBehaviour
{
	private TextMesh tm;
    public float time = 64f;
    public GameObject dialogGrayFonPause;
    public GameObject dialogGameComplete;
    public bool timeCoundownPause;
    void Start()
    {
        tm = GetComponent<TextMesh>();

    }
    void Update()
    {
        if (time > 0 && timeCoundownPause == false)
        {
            time -= Time.deltaTime;
            var n = Mathf.RoundToInt(time);
            // Uses rounded seconds: 63.6 gives n = 64, shown as 01:04, and each part under 10 gets
            // a leading zero.
            tm.text = ((n / 60 < 10) ? "0" : string.Empty) + (n / 60).ToString() + ":" + ((n % 60 < 10) ? "0" : string.Empty) + (n % 60).ToString();
            
        }
        else
        {
            
            // This runs every frame while stopped, and nothing in this class hides the overlay
            // again when timeCoundownPause is cleared.
            dialogGrayFonPause.collider2D.enabled = true;
            dialogGrayFonPause.renderer.enabled = true;

            if (time <= 0)
            {
                dialogGameComplete.renderer.enabled = true;
            }
        }
    }
}
