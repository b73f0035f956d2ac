/*
 * Keeps one persistent music player across scenes. It picks the bluz clip for four named scenes
 * and cantry for all others. Other scripts toggle the public audioOff flag. Update starts or stops
 * playback only when that flag and the private audioPlay record disagree. A scene change to a
 * different clip stops playback and clears audioPlay, so the next Update starts the new clip if
 * music is on.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    public AudioClip cantry;
    public AudioClip bluz;
    public bool audioOff;
    private bool audioPlay;
    public static Music instance = null;
    void Start()
    {
        // A copy arriving with a later scene destroys itself before DontDestroyOnLoad, so the
        // first instance stays the player.
        if (instance != null)
        {
            Destroy(gameObject);

            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(gameObject);
        audio.Play();
        // Resets audioOff on start, overriding any value set in the Inspector.
        audioOff = false;
        audioPlay = true;
    }
    void Update()
    {
        if(audioOff == true && audioPlay == true)
        {
            audioPlay = false;
            audio.Stop();
        }
        if (audioOff == false && audioPlay == false)
        {
            audioPlay = true;
            audio.Play();
        }
    }
    void OnLevelWasLoaded()
    {
        if (Application.loadedLevelName == "GameMemory" || Application.loadedLevelName == "Play" || Application.loadedLevelName == "Mode" || Application.loadedLevelName == "Achivments")
        {
            if (audioOff == false)
            {
                // Clips are compared by name, so moving between scenes of the same group keeps the
                // track playing without a restart.
                if (audio.clip.name != bluz.name)
                {
                    audio.Stop();
                    audioPlay = false;
                    audio.clip = bluz;
                }
            }
            else
            {
                // With music off, only the clip is swapped, so the new clip plays once audioOff is
                // cleared.
                audio.clip = bluz;
            }
        }
        else
        {
            if (audioOff == false)
            {
                if(audio.clip.name != cantry.name)
                {
                    audio.Stop();
                    audioPlay = false;
                    audio.clip = cantry;
                }
            }
            else
            {
                audio.clip = cantry;
            }
        }
    }
    /// <summary>
    /// Pause and Play act on the source without touching audioPlay, so Update does not react to
    /// them.
    /// </summary>
    public void Pause()
    {
        audio.Pause();
    }
    public void Play()
    {
        audio.Play();
    }
}
