/*
 * When DestroyObject is called, starts a coroutine that waits 1.5 seconds and then destroys this
 * object.
 */
using UnityEngine;
using System.Collections;

public class DeleteObject : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {

    }

    void DestroyObject()
    {
        StartCoroutine(coroutineDestroy());
    }

    IEnumerator coroutineDestroy()
    {
        yield return new WaitForSeconds(1.5f);
        Destroy(this.gameObject);
        yield return null;
    }
}
