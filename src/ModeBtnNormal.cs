/*
 * Sprite-swapping button that, on a completed click, stores 4 in
 * Global.global.numberTypeAnimalsScene and then loads the "Game" scene.
 */
using UnityEngine;
public class ModeBtnNormal : MonoBehaviour
{
    public Sprite BtnActive;
    public Sprite BtnPress;
    public AudioClip BtnClick;
    private SpriteRenderer spriteRender;
    void Start()
    {
        spriteRender = gameObject.GetComponent<SpriteRenderer>();
    }
    void Update()
    {
    
    }
    void OnMouseEnter()
    {
        spriteRender.sprite = BtnActive;
    }
    void OnMouseExit()
    {
        // With no sprite, the renderer draws nothing until the cursor returns.
        spriteRender.sprite = null;
    }
    void OnMouseDown()
    {
        AudioSource.PlayClipAtPoint(BtnClick, Vector3.zero);
        spriteRender.sprite = BtnPress;
    }
    void OnMouseUpAsButton()
    {
        // Disabling the collider stops further clicks while the scene loads.
        gameObject.collider2D.enabled = false;
        spriteRender.sprite = BtnActive;
        Global.global.numberTypeAnimalsScene = 4;
        Application.LoadLevel("Game");
    }
}
