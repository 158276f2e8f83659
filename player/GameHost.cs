// The host's part of the engine: it loads the first scene, runs frames on the virtual clock and turns
// typed commands into clicks and printouts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    public static class GameHost
    {
        /// <summary>Seconds of virtual time one frame of `wait` covers.</summary>
        private const float frameSeconds = 0.1f;

        /// <summary>Registers every scene, loads Main and lets it settle.</summary>
        public static void Start()
        {
            Scenes.Register();
            SceneManager.LoadScene("Main");
            Settle();
        }

        /// <summary>Runs empty frames until no scene load or Start is waiting.</summary>
        public static void Settle()
        {
            for (int i = 0; i < 100; i++)
            {
                Engine.RunFrame(0);
                if (!Engine.Pending) return;
            }
        }

        public static void Execute(string line, TextWriter output)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) return;
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            string argument = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            switch (command)
            {
                case "click":
                    Click(argument, output);
                    break;
                case "wait":
                    Wait(float.Parse(argument, CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Show(output);
                    break;
                default:
                    output.WriteLine("unknown command: " + command + " (click NAME, wait SECONDS, show)");
                    break;
            }
        }

        /// <summary>Presses the Button, or turns on the Toggle, of the active object of that name.</summary>
        public static void Click(string name, TextWriter output)
        {
            foreach (GameObject go in Walk())
            {
                if (go.name != name) continue;
                Button button = go.GetComponent<Button>();
                Toggle toggle = go.GetComponent<Toggle>();
                if (button != null && button.IsInteractable())
                    button.onClick.Invoke();
                else if (toggle != null && toggle.IsInteractable())
                    toggle.isOn = true;
                else
                    continue;
                Settle();
                return;
            }
            output.WriteLine("nothing to click named " + name);
        }

        public static void Wait(float seconds)
        {
            while (seconds > 0)
            {
                float step = Math.Min(frameSeconds, seconds);
                Engine.RunFrame(step);
                seconds -= step;
            }
            Settle();
        }

        /// <summary>The scene's name, then each active Text, Image with a sprite and interactable Button.</summary>
        public static void Show(TextWriter output)
        {
            output.WriteLine("scene: " + SceneManager.GetActiveScene().name);
            foreach (GameObject go in Walk())
            {
                Text text = go.GetComponent<Text>();
                if (text != null) output.WriteLine(go.name + ": " + text.text);
                Image image = go.GetComponent<Image>();
                if (image != null && image.sprite != null) output.WriteLine(go.name + ": <" + image.sprite.name + ">");
                Button button = go.GetComponent<Button>();
                if (button != null && button.IsInteractable()) output.WriteLine("[" + go.name + "]");
            }
        }

        /// <summary>The active scene objects, each root in creation order followed by its children.</summary>
        private static IEnumerable<GameObject> Walk()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject root in Engine.Roots()) Add(root, list);
            return list;
        }

        private static void Add(GameObject go, List<GameObject> list)
        {
            if (!go.activeSelf) return;
            list.Add(go);
            foreach (GameObject child in Engine.Children(go)) Add(child, list);
        }
    }
}
