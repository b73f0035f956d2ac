/*
 * Moves the object left by speedMove units per second every frame. When no camera renders it any
 * longer, it jumps back to x = positionX, keeping y and z. At 50 frames per second this is 0.2
 * units per frame.
 */
using UnityEngine;

public class CloudMove : MonoBehaviour
{
    bool vis = true;
    public float speedMove = 10f;
    public float positionX = 6f;

    void Start()
    {
    }

    void Update()
    {
        gameObject.transform.position = new Vector3(gameObject.transform.position.x - speedMove * Time.deltaTime, gameObject.transform.position.y, gameObject.transform.position.z);
    }

    void OnBecameInvisible()
    {
        gameObject.transform.position = new Vector3(positionX, gameObject.transform.position.y, gameObject.transform.position.z);
    }
}
