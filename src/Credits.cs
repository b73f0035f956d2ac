/*
 * On click, hides the Logo sprite, shows the Cred sprite and enables Cred's collider so it can
 * take clicks.
 */
using UnityEngine;

public class Credits : MonoBehaviour
{
    public GameObject Cred;
    public GameObject Logo;



    void Start()
    {
    }

    void Update()
    {

    }

    void OnMouseUpAsButton()
    {
        Logo.GetComponent<SpriteRenderer>().enabled = false;
        Cred.GetComponent<SpriteRenderer>().enabled = true;
        Cred.collider2D.enabled = true;
    }
}
