using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine stand-in is one world: each test starts it afresh, with the example's scenes and
/// prefabs, and its saved values in a file of its own.
/// </summary>
static class World
{
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "tests-" + Environment.ProcessId + "-PlayerPrefs.txt");

    public static void Start(string page = null)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Environment.SetEnvironmentVariable("PAGE_URL", page);
        File.Delete(prefs);
        Engine.Reset();
        Scenes.Register();
    }

    public static GameObject Find(string name)
    {
        return Engine.Objects.First(o => o.name == name);
    }

    public static GameObject[] All(string name)
    {
        return Engine.Objects.Where(o => o.name == name).ToArray();
    }

    public static void Frame()
    {
        Engine.Step(0.02f);
    }
}
