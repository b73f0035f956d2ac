/*
 * Floats a spawned object upward by one unit per second; destroyObject removes it after a 0.1
 * second delay.
 */
using System.Collections;
using UnityEngine;

public class Seconds : MonoBehaviour
{
    void Start()
    {
    
    }
    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y + 1 * Time.deltaTime, transform.position.z);
    }
    void destroyObject()
    {
        // Started by its name string, so the coroutine's method name must stay coroutineDestroy.
        StartCoroutine("coroutineDestroy");
    }
    IEnumerator coroutineDestroy()
    {
        yield return new WaitForSeconds(0.1f);
        Destroy(gameObject);
        yield return null;
    }
}
