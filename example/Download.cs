using System;
using UnityEngine;

/// <summary>
/// The host's part for the web player's download: level 1 arrives over the first seconds.
/// </summary>
public class Download : MonoBehaviour
{
    public float seconds;

    void Update()
    {
        Engine.SetStreamProgress(1, Math.Min(1, Time.time / seconds));
    }
}
