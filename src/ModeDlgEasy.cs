/*
 * Shows the saved faHighScoreY score on the easy mode panel. The best-score label and number
 * appear only when a score above 0 is stored.
 */
using UnityEngine;
public class ModeDlgEasy : MonoBehaviour
{
    public GameObject BestScore;
    public TextMesh gameScore;
    private SpriteRenderer spriteRender;
    private int highScore;
    private string highScoreKeyY = "faHighScoreY";
    void Start()
    {
        spriteRender = gameObject.GetComponent<SpriteRenderer>();
        // Defaults to 0 when the key is absent, which leaves both hidden.
        highScore = PlayerPrefs.GetInt(highScoreKeyY,0);
        if(highScore > 0)
        {
            BestScore.renderer.enabled = true;
            gameScore.renderer.enabled = true;
            gameScore.text = highScore.ToString();
        }
    }
    void Update()
    {
    
    }
}
