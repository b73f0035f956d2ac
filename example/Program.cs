using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host: starts on the Mode screen and takes typed commands, one a line: show, click N, wait S.
/// </summary>
public static class Program
{
    const float Frame = 0.02f;

    public static int Main()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene("Mode");
        Engine.Step(Frame);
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
                string scene = Application.loadedLevelName;
                if (number < 1 || number > listed.Count || !Engine.Click(listed[number - 1]))
                    Console.WriteLine("nothing to click at " + number);
                Engine.Step(Frame);
                // A new scene gets its first frame before it is seen.
                if (Application.loadedLevelName != scene) Engine.Step(Frame);
            }
            else if (words.Length == 2 && words[0] == "wait"
                && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                Engine.Run(seconds, Frame);
            }
            else if (words.Length > 0)
            {
                Console.WriteLine("commands: show, click N, wait S");
            }
            if (Application.loadedLevelName != "Mode" && Application.loadedLevelName != "Game")
            {
                Console.WriteLine("The scene \"" + Application.loadedLevelName + "\" was asked for; this example hosts only Mode and Game.");
                return 0;
            }
        }
        return 0;
    }

    /// <summary>
    /// The scene's name, the texts shown, what else is shown, and what can be clicked, numbered.
    /// </summary>
    static List<GameObject> Show()
    {
        Console.WriteLine("scene: " + Application.loadedLevelName);
        foreach (GameObject o in Engine.Objects)
            if (o.GetComponent<TextMesh>() != null && o.renderer.enabled)
                Console.WriteLine(o.name + ": " + o.GetComponent<TextMesh>().text);
        List<GameObject> clickable = Engine.Objects.Where(Engine.Clickable).ToList();
        Console.WriteLine("shown: " + string.Join(", ", Engine.Objects.Where(o => o.GetComponent<SpriteRenderer>() != null
            && o.renderer.enabled && !clickable.Contains(o)).Select(o => o.name)));
        for (int i = 0; i < clickable.Count; i++)
            Console.WriteLine("  " + (i + 1) + ". " + clickable[i].name);
        return clickable;
    }
}
