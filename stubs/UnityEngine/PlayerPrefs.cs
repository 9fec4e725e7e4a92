// Stand-in for Unity: PlayerPrefs, the player's saved state. When the environment variable
// PLAYERPREFS names a file, the store is read from it at first use and written to it by Save(),
// one key a line: `int Money 120` or `float Strength 95`. Without it the store lives in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> store;

        static Dictionary<string, object> Store
        {
            get
            {
                if (store != null)
                    return store;
                store = new Dictionary<string, object>();
                var path = Environment.GetEnvironmentVariable("PLAYERPREFS");
                if (path != null && File.Exists(path))
                {
                    foreach (var line in File.ReadAllLines(path))
                    {
                        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        if (words.Length == 0)
                            continue;
                        store[words[1]] = words[0] == "int" ? int.Parse(words[2], CultureInfo.InvariantCulture)
                            : (object)float.Parse(words[2], CultureInfo.InvariantCulture);
                    }
                }
                return store;
            }
        }

        public static int GetInt(string key)
        {
            return Store.TryGetValue(key, out var value) && value is int i ? i : 0;
        }

        public static float GetFloat(string key)
        {
            return Store.TryGetValue(key, out var value) && value is float f ? f : 0;
        }

        public static void SetInt(string key, int value)
        {
            Store[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            Store[key] = value;
        }

        public static void DeleteAll()
        {
            Store.Clear();
        }

        public static void Save()
        {
            var path = Environment.GetEnvironmentVariable("PLAYERPREFS");
            if (path == null)
                return;
            var lines = new List<string>();
            foreach (var pair in Store)
                lines.Add((pair.Value is int ? "int " : "float ") + pair.Key + " "
                    + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            File.WriteAllLines(path, lines);
        }
    }
}
