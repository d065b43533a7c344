/*
 * Start resets the engine, seeds Random with 1 so runs repeat, names layer 8, registers the three
 * scene builders, loads scene 0 and steps one frame. Run then reads one command, feeds input to
 * the engine through its static fields and steps frames. Both end in Changes, which drains
 * Engine.reports and compares each enabled, non-empty Text with what the previous call saw, so
 * only new or changed texts print. Start must come first, since it clears that baseline along with
 * the engine.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: registers the scenes, runs the frames and turns typed commands into a
/// player's input; after each command it tells what the player now sees and hears that changed.
/// </summary>
public static class Host
{
    /// <summary>
    /// Each Text mapped to what it showed at the last Changes call; it is replaced, not merged,
    /// each call, so a text that vanishes and returns prints again.
    /// </summary>
    static Dictionary<Text, string> shown = new Dictionary<Text, string>();

    public static string Start()
    {
        Engine.Reset();
        UnityEngine.Random.InitState(1);
        Engine.layers[8] = "Player";
        Engine.scenes[0] = Scenes.MainMenu;
        Engine.scenes[1] = Scenes.Instructions;
        Engine.scenes[2] = Scenes.Level;
        shown.Clear();
        SceneManager.LoadScene(0);
        Engine.Step();
        return Changes();
    }

    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string answer = "";
        switch (words.FirstOrDefault())
        {
            case "key":
                // Keys are joined with '+', e.g. "key W+LeftShift 30" holds both keys for 30
                // frames; each name must be a KeyCode member.
                KeyCode[] keys = words[1].Split('+').Select(Enum.Parse<KeyCode>).ToArray();
                Engine.keys.UnionWith(keys);
                Frames(words.Length > 2 ? int.Parse(words[2]) : 1);
                // Releasing and stepping one more frame lets scripts see the key go up, so "key W"
                // spans 2 frames in all.
                Engine.keys.ExceptWith(keys);
                Frames(1);
                break;
            case "look":
                // These are one frame's mouse deltas, since Engine.Step zeroes them after each
                // frame.
                Engine.mouseX = Number(words[1]);
                Engine.mouseY = Number(words[2]);
                Frames(1);
                break;
            case "wait":
                // Seconds become 60 Hz frames, e.g. "wait 2.5" gives 150 frames; Frames stops
                // early once the game quits.
                Frames((int)Math.Round(Number(words[1]) * 60));
                break;
            case "click":
                Clickable button = Find<Clickable>(words[1]);
                if (button == null)
                {
                    answer = "no button " + words[1] + "\n";
                    break;
                }
                Toggle toggle = button.GetComponent<Toggle>();
                if (toggle != null)
                {
                    // The Toggle is flipped before the handler runs, so the handler reads the new
                    // isOn.
                    toggle.isOn = !toggle.isOn;
                }
                button.onClick();
                Frames(1);
                break;
            case "pick":
                Find<Dropdown>(words[1]).value = int.Parse(words[2]);
                Frames(1);
                break;
            case "objects":
                answer = string.Concat(Engine.Scene().Select(g => g.name + " " + g.transform.position + "\n"));
                break;
            default:
                answer = "commands: key NAMES [FRAMES], look DX DY, wait SECONDS, click NAME, pick NAME VALUE, objects\n";
                break;
        }
        return answer + Changes();
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quit; i++)
        {
            Engine.Step();
        }
    }

    static T Find<T>(string name) where T : Component
    {
        // The first active object with that name that has a T; objects under an inactive parent,
        // such as a hidden panel's buttons, are not found.
        return Engine.Scene().Where(g => g.name == name).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    /// <summary>The reports of sounds, scene loads and errors, then each shown text that appeared or changed.</summary>
    static string Changes()
    {
        var output = new StringBuilder();
        Engine.reports.ForEach(r => output.AppendLine(r));
        Engine.reports.Clear();
        var now = new Dictionary<Text, string>();
        foreach (Text text in Engine.Scene().Select(g => g.GetComponent<Text>()).Where(t => t != null && t.enabled && t.text != ""))
        {
            now[text] = text.text;
            if (!shown.TryGetValue(text, out string before) || before != text.text)
            {
                // Line breaks become " | " so each text stays on one output line.
                output.AppendLine("[" + text.gameObject.name + "] " + text.text.Replace("\n", " | "));
            }
        }
        shown = now;
        return output.ToString();
    }
}
