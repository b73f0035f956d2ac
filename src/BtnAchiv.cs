/*
 * On click, turns off its own collider to block repeat clicks and loads the Achivments scene.
 */
using UnityEngine;
 
public class BtnAchiv : MonoBehaviour
{
    void OnMouseUpAsButton()
    {
        gameObject.collider2D.enabled = false;

        Application.LoadLevel("Achivments");
    }
    void Start()
    {        
    }

    void Update()
    {

    }
}
