/*
 * Clicking disables the collider to block repeat presses, plays the attached sound and then loads
 * the Mode scene after a 0.1 second wait.
 */
using System.Collections;
using UnityEngine;

public class PlaySurvival : MonoBehaviour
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
        audio.Play();
        StartCoroutine(playMode());
    }
    IEnumerator playMode()
    {
        yield return new WaitForSeconds(0.1f);
        Application.LoadLevel("Mode");
        yield return null;
    }
}
