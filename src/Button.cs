/*
 * Swaps a button's sprite between normal, hover and pressed states in response to mouse events. A
 * press plays the click sound at the world origin. Releasing the mouse returns to the hover sprite
 * rather than the normal one, because the pointer is still over the button.
 */
using UnityEngine;
using System.Collections;

public class Button : MonoBehaviour
{
    public Sprite BtnNormal;
    public Sprite BtnActive;
    public Sprite BtnPress;
    public AudioClip BtnClick;

    SpriteRenderer spriteRender;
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
        spriteRender.sprite = BtnNormal;
    }
    
    void OnMouseDown()
    {
        AudioSource.PlayClipAtPoint(BtnClick, new Vector3(0, 0, 0));
        spriteRender.sprite = BtnPress;
        StartCoroutine(coroutineBtnPress());
    }
    
    void OnMouseUp()
    {
        spriteRender.sprite = BtnActive;
    }

    IEnumerator coroutineBtnPress()
    {
        yield return new WaitForSeconds(0.1f);

        yield return null;
    }
}
