// Stand-in for the Unity engine: the web player's Application, PlayerPrefs and Resources.
// The page's JavaScript can't be had: each page call is printed on its own line and kept.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isWebPlayer { get { return true; } }

        /// <summary>
        /// The page's address, from the PAGE_URL setting.
        /// </summary>
        public static string absoluteURL
        {
            get { return Environment.GetEnvironmentVariable("PAGE_URL") ?? "http://localhost/"; }
        }

        public static string loadedLevelName { get { return Engine.level; } }

        /// <summary>
        /// The scene is loaded at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.nextLevel = name;
        }

        public static void LoadLevel(int index)
        {
            LoadLevel(Engine.levels[index]);
        }

        public static float GetStreamProgressForLevel(int levelIndex)
        {
            float progress;
            return Engine.progress.TryGetValue(levelIndex, out progress) ? progress : 1;
        }

        public static void ExternalCall(string functionName, params object[] args)
        {
            Engine.Page(functionName + "(" + string.Join(", ", args.Select(a => a is string
                ? "\"" + a + "\"" : Convert.ToString(a, CultureInfo.InvariantCulture))) + ")");
        }

        public static void ExternalEval(string script)
        {
            Engine.Page(script);
        }
    }

    /// <summary>
    /// Values live in memory; Save writes them to the file named by the PLAYERPREFS_FILE setting
    /// (PlayerPrefs.txt beside the program), which the next start reads back.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        static string file
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
                    ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
            }
        }

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                int at = line.LastIndexOf('=');
                values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1), CultureInfo.InvariantCulture);
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The prefab that the host registered under path, else a blank sprite named after the
        /// path's last part.
        /// </summary>
        public static Object Load(string path)
        {
            GameObject asset = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
            if (!Engine.prefabs.TryGetValue(path, out asset.build)) asset.AddComponent<SpriteRenderer>();
            return asset;
        }
    }
}
