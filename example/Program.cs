// The example: loads "MainMenu", runs frames, rebuilds the scene after each load, and passes on a
// player's typed commands, one a line (README.md lists them). It ends on Application.quitting or
// at the end of input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

bool quit = false;
Application.quitting += () => quit = true;
Scenes.Load("MainMenu");
Print();
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    if (words[0] == "wait" && words.Length == 2)
    {
        for (int frames = (int)Math.Round(Number(words[1]) / 0.02f); frames > 0 && !quit; frames--) Scenes.Frame();
    }
    else if (words[0] == "touch" && words.Length == 4)
    {
        Input.touches = new[] { new Touch { position = new Vector2(Number(words[1]), Number(words[2])), phase = Enum.Parse<TouchPhase>(words[3], true) } };
    }
    else if (words.Length >= 2 && GameObject.Find(words[0]) is GameObject receiver && receiver)
    {
        receiver.SendMessage(words[1], Argument(words[1], string.Join(" ", words.Skip(2))));
    }
    else
    {
        Console.WriteLine("? wait S | touch X Y PHASE | OBJECT MESSAGE [ARG], to an active object");
        continue;
    }
    Scenes.Frame();
    Input.touches = new Touch[0];
    Print();
}

static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

// Text in double quotes, a number, or an object: its collider for a trigger, a contact for a collision.
static object Argument(string message, string arg)
{
    if (arg == "") return null;
    if (arg.StartsWith('"')) return arg.Trim('"');
    if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float number)) return number;
    GameObject other = GameObject.Find(arg);
    if (!other) return arg;
    return message.StartsWith("OnCollision") ? new Collision2D(other) : other.GetComponent<Collider2D>();
}

static void Print()
{
    GameObject canvas = GameObject.Find("Canvas");
    var shown = canvas ? canvas.transform.children.Select(t => t.gameObject).Where(g => g.activeInHierarchy).Select(g => g.name) : Enumerable.Empty<string>();
    var texts = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Text>())
        .Where(t => t.enabled).Select(t => t.name + ": " + t.text);
    Console.WriteLine($"[{Application.loadedLevelName}] time scale {Time.timeScale.ToString(CultureInfo.InvariantCulture)}"
        + $" | Canvas: {string.Join(", ", shown)} | {string.Join(" | ", texts)} | GUI: {string.Join(", ", GUI.labels)}");
}
