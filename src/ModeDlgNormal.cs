/*
 * Unlocks the normal mode panel once the saved faHighScoreY score reaches 500: it switches to the
 * active sprite and enables clicks on the Collider object. The faHighScoreN best score and the
 * Collider's renderer appear only when that score is above 0. Otherwise the panel stays as set up
 * in the scene.
 */
using UnityEngine;

public class ModeDlgNormal : MonoBehaviour
{
    public Sprite DlgActive;
    public GameObject BestScore;
    public GameObject Collider;
    public TextMesh gameScore;
    private SpriteRenderer spriteRender;
    private int highScoreY;
    private int highScoreN;
    private string highScoreKeyY = "faHighScoreY";
    private string highScoreKeyN = "faHighScoreN";
    void Start()
    {
        spriteRender = gameObject.GetComponent<SpriteRenderer>();
        highScoreY = PlayerPrefs.GetInt(highScoreKeyY,0);
        highScoreN = PlayerPrefs.GetInt(highScoreKeyN,0);
        // Example: an easy score of 500 unlocks normal mode, and 499 does not.
        if(highScoreY >= 500)
        {
            if(highScoreN > 0)
            {
                BestScore.renderer.enabled = true;
                gameScore.renderer.enabled = true;
                gameScore.text = highScoreN.ToString();
            }
            spriteRender.sprite = DlgActive;
            Collider.collider2D.enabled = true;
            if(highScoreN > 0)
            {
                Collider.renderer.enabled = true;
            }
        }
    }
    void Update()
    {
    
    }
}
