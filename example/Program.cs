using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host: starts at level 0, the preloader, and takes typed commands, one a line: show, click N,
/// wait S.
/// </summary>
public static class Program
{
    const float Frame = 0.02f;

    public static int Main()
    {
        Engine.Reset();
        Scenes.Register();
        Application.LoadLevel(0);
        Settle();
        List<GameObject> listed = Engine.Objects.Where(Engine.Clickable).ToList();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int number;
            float seconds;
            if (words.Length == 1 && words[0] == "show")
            {
                listed = Show();
            }
            else if (words.Length == 2 && words[0] == "click" && int.TryParse(words[1], out number))
            {
                if (number < 1 || number > listed.Count || !Engine.Click(listed[number - 1]))
                    Console.WriteLine("nothing to click at " + number);
                Settle();
            }
            else if (words.Length == 2 && words[0] == "wait"
                && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                Engine.Run(seconds - Frame, Frame);
                Settle();
            }
            else if (words.Length > 0)
            {
                Console.WriteLine("commands: show, click N, wait S");
            }
        }
        return 0;
    }

    /// <summary>
    /// One frame; a scene loaded in it, or reloaded, gets its first frame before it is seen.
    /// </summary>
    static void Settle()
    {
        int loads = -1;
        while (Engine.Loads != loads)
        {
            loads = Engine.Loads;
            Engine.Step(Frame);
        }
    }

    /// <summary>
    /// The scene's name, the music that plays, the texts shown, what else is shown, and what can be
    /// clicked, numbered, in the same order.
    /// </summary>
    static List<GameObject> Show()
    {
        Console.WriteLine("scene: " + Application.loadedLevelName);
        if (Music.instance != null && Music.instance.audio.isPlaying)
            Console.WriteLine("music: " + Music.instance.audio.clip.name);
        foreach (GameObject o in Engine.Objects)
            if (o.GetComponent<TextMesh>() != null && o.renderer.enabled)
                Console.WriteLine(o.name + ": " + o.GetComponent<TextMesh>().text);
        List<GameObject> clickable = Engine.Objects.Where(Engine.Clickable).ToList();
        Console.WriteLine("shown: " + string.Join(", ", Engine.Objects.Where(o => o.GetComponent<SpriteRenderer>() != null
            && o.renderer.enabled && !clickable.Contains(o)).Select(Label)));
        for (int i = 0; i < clickable.Count; i++)
            Console.WriteLine("  " + (i + 1) + ". " + Label(clickable[i]));
        return clickable;
    }

    /// <summary>
    /// The name, with the width of what is stretched and a mark on an animal that jumps.
    /// </summary>
    static string Label(GameObject o)
    {
        string label = o.name;
        if (o.transform.localScale.x != 1)
            label += " (" + o.transform.localScale.x.ToString("0.##", CultureInfo.InvariantCulture) + " wide)";
        if (o.GetComponent<Animator>() != null && o.GetComponent<Animator>().GetBool("Jump")) label += " (jumps)";
        return label;
    }
}
