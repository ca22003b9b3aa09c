/*
 * Helpers shared by the tests: Load wipes PlayerPrefs, seeds the level and stars, resets time
 * scale and touches, then loads the scene. Frames and Wait advance the game, counting 0.02 seconds
 * a frame. Send and Touch act, then run exactly one frame. The lookups find objects by name, and
 * Output captures console text.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

// The engine's state is static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the example does: scenes from its builders, a player's messages and touches, frames.</summary>
static class Play
{
    public static void Load(string scene, int level = 1, int starsPerLevel = 0)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("level", level);
        // Only levels before the given one, up to 40, get stars, so level 11 seeds Level_1 to
        // Level_10.
        for (int i = 1; i < level && i <= 40; i++) PlayerPrefs.SetInt("Level_" + i, starsPerLevel);
        Time.timeScale = 1;
        Input.touches = new Touch[0];
        Scenes.Load(scene);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Scenes.Frame();
    }

    /// <summary>
    /// 0.9 seconds rounds to 45 frames.
    /// </summary>
    public static void Wait(float seconds) => Frames((int)Math.Round(seconds / 0.02f));

    public static void Send(string name, string message, object value = null)
    {
        GameObject.Find(name).SendMessage(message, value);
        Scenes.Frame();
    }

    public static void Touch(float x, float y, TouchPhase phase)
    {
        // The touch lasts one frame and is cleared after it, so later frames don't see it again.
        Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
        Scenes.Frame();
        Input.touches = new Touch[0];
    }

    public static GameObject Find(string name) => GameObject.Find(name);
    public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    public static Collider2D Collider(string name) => Get<Collider2D>(name);
    public static Collision2D Contact(string name) => new Collision2D(GameObject.Find(name));
    public static string Text(string name) => Get<Text>(name).text;
    public static bool Shown(string name) => Get<Image>(name).enabled;
    public static Animator Anim => Get<Animator>("Player");

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The console is restored in finally, even if the action throws.
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }
}
