// Part of the stand-in for Unity's player (the host), written for this project.
// The host's part for a person: starts the game, takes typed commands and prints the screen as text.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Player
{
    public static class Session
    {
        // Registers the scenes and prefabs, reads the preferences from prefsPath and opens the title.
        public static void Start(string prefsPath)
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Host.Reset();
            Host.PrefsPath = prefsPath;
            Scenes.Register();
            Prefabs.Register();
            SceneManager.LoadScene("Title");
            Host.Frame(Host.FrameTime);
        }

        // Runs one command; returns what went wrong, or null.
        public static string Run(string line)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float number = 0f;
            bool hasNumber = words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            switch (words.Length > 0 ? words[0] : "")
            {
                case "click" when words.Length == 2: return Click(words[1]);
                case "slide" when hasNumber: return Slide(words[1], number);
                case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number):
                    Host.Advance(number);
                    return null;
                default: return "Unknown command: " + line + " (click NAME, slide NAME VALUE, wait SECONDS)";
            }
        }

        // The active button or toggle of that name drawn last gets the click.
        public static string Click(string name)
        {
            var target = Find<Selectable>(name, s => s is Button || s is Toggle);
            if (target == null) return "No active button or toggle named " + name;
            if (!target.interactable) return name + " is not interactable";
            Act(() =>
            {
                if (target is Button button) button.onClick.Invoke();
                else ((Toggle)target).isOn = !((Toggle)target).isOn;
            });
            return null;
        }

        public static string Slide(string name, float value)
        {
            var slider = Find<Slider>(name, s => true);
            if (slider == null) return "No active slider named " + name;
            Act(() => slider.value = value);
            return null;
        }

        static T Find<T>(string name, Func<T, bool> fits) where T : Behaviour
        {
            T found = null;
            foreach (var go in Host.World())
                if (go.name == name && go.activeInHierarchy)
                    foreach (var c in go.GetComponents<T>())
                        if (c.enabled && fits(c)) found = c;
            return found;
        }

        static void Act(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogError(e); }
            Host.Frame(Host.FrameTime);
        }

        // The scene's name, then what every active object shows, in drawing order.
        public static string Screen()
        {
            var text = new StringBuilder("== " + Host.SceneName + " ==\n");
            foreach (var go in Host.World())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.GetComponents<Behaviour>())
                {
                    if (!c.enabled) continue;
                    string shown = c switch
                    {
                        Text t when t.text != "" => t.text.Replace("\n", "\n  "),
                        Button b => "[" + go.name + "]" + (b.interactable ? "" : " (disabled)"),
                        Toggle t => (t.isOn ? "[x] " : "[ ] ") + go.name + (t.interactable ? "" : " (disabled)"),
                        Slider s => go.name + " = " + s.value.ToString("0.00"),
                        Image i when i.sprite != null => "(" + i.sprite.name + ")",
                        _ => null,
                    };
                    if (shown != null) text.Append("  ").Append(shown).Append('\n');
                }
            }
            return text.ToString();
        }
    }
}
