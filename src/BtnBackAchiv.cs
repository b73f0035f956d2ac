/*
 * On click, turns off its own collider to block repeat clicks and loads the Play scene.
 */
using UnityEngine;

public class BtnBackAchiv : MonoBehaviour
{
    void OnMouseUpAsButton()
    {
        gameObject.collider2D.enabled = false;

        Application.LoadLevel("Play");
    }
    void Start()
    {
    }

    void Update()
    {

    }
}
