using System;
using UnityEngine;

/// <summary>
/// The host's part for the camera's view, 12 units wide: the object gets OnBecameInvisible when it
/// leaves it, as the engine would send.
/// </summary>
public class View : MonoBehaviour
{
    bool seen = true;

    void Update()
    {
        bool inView = Math.Abs(transform.position.x - Camera.main.transform.position.x) <= 6;
        if (seen && !inView) gameObject.SendMessage("OnBecameInvisible");
        seen = inView;
    }
}
