/*
 * Unlocks the hard mode panel once the saved faHighScoreN score reaches 500: it switches to the
 * active sprite and enables clicks on the Collider object. The saved faHighScoreH best score and
 * the Collider's renderer appear only when that score is above 0. Below 500 nothing is changed, so
 * the panel stays as set up in the scene.
 */
using UnityEngine;
public class ModeDlgHard : MonoBehaviour
{
    public Sprite DlgActive;
    public GameObject BestScore;
    public GameObject Collider;
    public TextMesh gameScore;
    private SpriteRenderer spriteRender;
    private int highScoreN;
    private int highScoreH;
    private string highScoreKeyN = "faHighScoreN";
    private string highScoreKeyH = "faHighScoreH";
    void Start()
    {
        spriteRender = gameObject.GetComponent<SpriteRenderer>();
        highScoreN = PlayerPrefs.GetInt(highScoreKeyN,0);
        highScoreH = PlayerPrefs.GetInt(highScoreKeyH,0);
        // Example: a stored score of 499 keeps hard mode locked, and 500 unlocks it.
        if(highScoreN >= 500)
        {
            if(highScoreH > 0)
            {
                BestScore.renderer.enabled = true;
                gameScore.renderer.enabled = true;
                gameScore.text = highScoreH.ToString();
            }
            spriteRender.sprite = DlgActive;
            Collider.collider2D.enabled = true;
            if(highScoreH > 0)
            {
                Collider.renderer.enabled = true;
            }
        }
    }
    void Update()
    {
    
    }
}
