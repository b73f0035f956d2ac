/*
 * Slides the main camera between two screens, at x 0 and x 9.59, when this object is clicked. The
 * shared flag Global.global.firstScreen records which screen is shown. The two mode colliders are
 * enabled only while the second screen is shown.
 */
using UnityEngine;
using System.Collections;

public class CameraMove : MonoBehaviour
{
    public GameObject colliderSurvival;
    public GameObject colliderMemory;

    public float moveSpeed = 0.05f;
    float lerpNumber;

    void Start()
    {
        // When the first screen is not current, the camera jumps straight to the second screen
        // without animating.
        if(!Global.global.firstScreen)
        {
            Camera.main.transform.position = new Vector3(9.59f, 0, -10);
            colliderSurvival.collider2D.enabled = true;
            colliderMemory.collider2D.enabled = true;
        }
    }

    void Update()
    {

    }

    IEnumerator MoveObject(bool napr)
    {
        colliderSurvival.collider2D.enabled = false;
        colliderMemory.collider2D.enabled = false;
        audio.Play();

        if(napr)
        {
            while (Vector3.Distance(Camera.main.transform.position, new Vector3(9.59f, 0, -10)) > 0.01)
            {
                yield return null;
                // lerpNumber grows every frame, so each step covers a larger share of the
                // remaining distance and the motion speeds up. With moveSpeed 0.05 at 60 frames
                // per second, it grows by about 0.0008 per frame. Once the camera is within 0.01
                // units, it snaps into place and lerpNumber resets.
                lerpNumber += Time.deltaTime * moveSpeed;

                Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(9.59f, 0, -10), lerpNumber);
            }

            Camera.main.transform.position = new Vector3(9.59f, 0, -10);
            lerpNumber = 0;
        }
        else
        {
            while (Vector3.Distance(Camera.main.transform.position, new Vector3(0, 0, -10)) > 0.01)
            {
                yield return null;
                lerpNumber += Time.deltaTime * moveSpeed;

                Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(0, 0, -10), lerpNumber);
            }

            Camera.main.transform.position = new Vector3(0, 0, -10);
            lerpNumber = 0;            
        }
        Global.global.firstScreen =! Global.global.firstScreen;

        transform.collider2D.enabled = true;
        if(!Global.global.firstScreen)
        {
            colliderSurvival.collider2D.enabled = true;
            colliderMemory.collider2D.enabled = true;
        }

        yield return null;
    }

    void OnMouseDown()
    {
        // This blocks a second move from starting while the camera slides. MoveObject turns the
        // collider back on when the move ends.
        transform.collider2D.enabled = false;
        StartCoroutine(MoveObject(Global.global.firstScreen));
    }
}
