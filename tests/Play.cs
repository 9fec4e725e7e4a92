using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

// The stand-in's state is static, as Unity's is, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as the example does: its scene table, its commands.</summary>
static class Play
{
    /// <summary>Empties the store, saves the given pairs (int or float) and loads the scene.</summary>
    public static void Start(int scene, params object[] saved)
    {
        PlayerPrefs.DeleteAll();
        Advertisement.serving = null;
        for (int i = 0; i < saved.Length; i += 2)
        {
            if (saved[i + 1] is float value)
                PlayerPrefs.SetFloat((string)saved[i], value);
            else
                PlayerPrefs.SetInt((string)saved[i], (int)saved[i + 1]);
        }
        Program.Load(scene);
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands)
            Program.Command(command);
    }

    public static string Text(string name) => Program.Find<Text>(name).text;

    public static bool Shown(string name) => GameObject.Find(name).GetComponents<Behaviour>()[0].enabled;

    public static int Int(string key) => PlayerPrefs.GetInt(key);

    public static float Float(string key) => PlayerPrefs.GetFloat(key);

    public static int Scene => Application.loadedLevel;

    /// <summary>Whether a script of the scene has its fade (the Animator's Blacking flag) on.</summary>
    public static bool Fading()
    {
        foreach (var script in Player.Scripts)
            foreach (var animator in script.GetComponents<Animator>())
                if (animator.flags.TryGetValue("Blacking", out var on) && on)
                    return true;
        return false;
    }
}
