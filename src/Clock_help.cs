/*
 * Help-screen version of the bonus clock. A click hides it, plays its sound, spawns Fireworks and
 * Seconds effects, and removes it 1.5 seconds later. Unlike Clock, it changes no timer and no
 * achievement counter, and its OnMouseDown is public so other scripts can call it.
 */
using UnityEngine;
using System.Collections;

public class Clock_help : MonoBehaviour
{
    bool destroyClock = false;
    
    void Start()
    {
    }

    void Update()
    {
    }

    public void OnMouseDown()
    {
        gameObject.collider2D.enabled = false;
        gameObject.renderer.enabled = false;
        audio.Play();
        Instantiate(Resources.Load("Fireworks"), gameObject.transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
        Instantiate(Resources.Load("Seconds"), new Vector3(0, 1.2f, -9), Quaternion.Euler(new Vector3(0, 0, 0)));

        destroyClock = true;
        StartCoroutine(coroutineDestroyM());
    }

    void DestroyClock()
    {
        StartCoroutine(coroutineDestroy());
    }

    IEnumerator coroutineDestroy()
    {
        yield return new WaitForSeconds(1.5f);
        yield return null;
    }
    IEnumerator coroutineDestroyM()
    {
        yield return new WaitForSeconds(1.5f);
        Destroy(this.gameObject);
        yield return null;
    }
}
