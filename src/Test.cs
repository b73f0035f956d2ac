/*
 * Plays a jump on click and blocks further clicks until endAnim clears the Jump flag and
 * re-enables the collider.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    void Start()
    {
    
    }
    void Update()
    {
    
    }
    void OnMouseDown()
    {
        gameObject.collider2D.enabled = false;
        GetComponent<Animator>().SetBool("Jump", true);
    }
    void endAnim()
    {
        GetComponent<Animator>().SetBool("Jump", false);
        gameObject.collider2D.enabled = true;
    }
}
