using UnityEngine;

/// <summary>
/// The host's part for an animation clip: it starts when its Animator bool turns on (with no bool,
/// when the Animator is on, or at once where there is none) and sends its events to the object,
/// one every length seconds, as the engine's clip data would.
/// </summary>
public class Clip : MonoBehaviour
{
    public string flag;
    public float length;
    public string[] events;
    bool playing;
    float start;
    int sent;

    public static void Add(GameObject target, string flag, float length, params string[] events)
    {
        Clip clip = target.AddComponent<Clip>();
        clip.flag = flag;
        clip.length = length;
        clip.events = events;
    }

    void Update()
    {
        Animator animator = GetComponent<Animator>();
        bool on = flag != null ? animator.GetBool(flag) : animator == null || animator.enabled;
        if (on && !playing)
        {
            playing = true;
            start = Time.time;
            sent = 0;
        }
        else if (!on && sent == events.Length)
        {
            playing = false;
        }
        if (playing && sent < events.Length && Time.time - start >= length * (sent + 1) - 0.0001f)
        {
            gameObject.SendMessage(events[sent++]);
        }
    }
}
