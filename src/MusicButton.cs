/*
 * Toggle button for the shared Music player. Each sprite, whether normal, hover or pressed, comes
 * from the on set or the off set according to Music.instance.audioOff. A completed click flips
 * audioOff and raises changeButton, and the next Update redraws the normal sprite for the new
 * state. Music.instance must exist before any handler runs.
 */
using System.Collections;
using UnityEngine;

public class MusicButton : MonoBehaviour
{
    public Sprite BtnNormal;
    public Sprite BtnActive;
    public Sprite BtnPress;
    
    public Sprite BtnNormalOff;
    public Sprite BtnActiveOff;
    public Sprite BtnPressOff;
    public AudioClip BtnClick;
    private SpriteRenderer spriteRender;
    /// <summary>
    /// Starts true so the first Update shows the sprite that matches the current music state.
    /// </summary>
    private bool changeButton = true;
    void Start()
    {
        spriteRender = gameObject.GetComponent<SpriteRenderer>();
    }
    // Update is called once per frame
    void Update()
    {
        if (changeButton == true)
        {
            if (Music.instance.audioOff == false)
            {
                changeButton = false;
                spriteRender.sprite = BtnNormal;
            }
            else
            {
                changeButton = false;
                spriteRender.sprite = BtnNormalOff;
            }
        }
    }
    void OnMouseEnter()
    {
        if(Music.instance.audioOff == false)
        {
            spriteRender.sprite = BtnActive;
        }
        else
        {
            spriteRender.sprite = BtnActiveOff;
        }
    }
    void OnMouseExit()
    {
        if (Music.instance.audioOff == false)
        {
            spriteRender.sprite = BtnNormal;
        }
        else
        {
            spriteRender.sprite = BtnNormalOff;
        }
    }
    void OnMouseDown()
    {
        AudioSource.PlayClipAtPoint(BtnClick, Vector3.zero);
        if (Music.instance.audioOff == false)
        {
            spriteRender.sprite = BtnPress;
        }
        else
        {
            spriteRender.sprite = BtnPressOff;
        }
    }
    void OnMouseUpAsButton()
    {
        // The hover sprite reflects the state before the toggle, and the next Update replaces it
        // even while the cursor stays over the button. Example: with music on, a click shows
        // BtnActive, audioOff becomes true, and the next frame shows BtnNormalOff.
        if (Music.instance.audioOff == false)
        {
            spriteRender.sprite = BtnActive;
        }
        else
        {
            spriteRender.sprite = BtnActiveOff;
        }
        changeButton = true;
        Music.instance.audioOff = !Music.instance.audioOff;
    }
    IEnumerator coroutineBtnPress()
    {
        yield return new WaitForSeconds(0.1f);
        yield return null;
    }
}
