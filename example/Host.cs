/*
 * Runs the game from typed text. Start resets the engine, routes its output into the host's
 * buffer, registers the scene table, loads Mainmenu, steps one frame and prints the screen. Do
 * splits a line into a verb and its arguments and acts on the engine, input or UI objects. Most
 * verbs then step one frame. Do returns everything printed meanwhile. Lines from Say and from
 * whatever the engine hands to Output share one list, which Flush drains and collapses after every
 * command. A quit, whether typed or requested during the frames a command ran, is carried out at
 * the end of Do.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Does Unity's part for the game's scripts: starts at the main menu and carries out typed
    /// commands, each a line. What the game logs and what `show` prints come back as text.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// The shared print buffer: filled by Say and by Engine.Output, and emptied only by Flush,
        /// so each Do returns just what its own command produced.
        /// </summary>
        static readonly List<string> output = new List<string>();

        /// <summary>A new start of the program: nothing in memory, the saved PlayerPrefs read again.</summary>
        public static string Start()
        {
            Engine.Reset();
            // Set before the scene loads, so anything the engine outputs while Mainmenu is built
            // and first run lands in the same buffer as the host's lines.
            Engine.Output = output.Add;
            // Registers every scene name and build index, so "Mainmenu" here and later `scene`
            // commands can be resolved.
            Scenes.Register();
            Engine.LoadScene("Mainmenu");
            // One frame runs before the first `show`, so the menu's scripts have run once before
            // it is printed.
            Engine.Frame();
            return Do("show");
        }

        /// <summary>Carries out one command and returns what it printed.</summary>
        public static string Do(string line)
        {
            // RemoveEmptyEntries keeps repeated spaces from making empty words. A blank line
            // returns at once without flushing, so anything buffered waits for the next command.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return "";
            // The rest of the line is rejoined with single spaces, e.g. "scene  EE   old" gives
            // "EE old".
            string arg = string.Join(" ", words.Skip(1));
            switch (words[0])
            {
                // A number loads by build index, any other text by name: `scene 2` loads EE, and
                // `scene EE old` loads the scene registered at 18.
                case "scene": Engine.LoadScene(int.TryParse(arg, out int index) ? index : arg); Engine.Frame(); break;
                case "click": Click(arg); Engine.Frame(); break;
                // Seconds are divided by the frame length and rounded to whole frames. At a frame
                // length of 0.02, `wait 0.05` gives 2.5, which Math.Round turns into 2 (halves go
                // to even). This verb and frames, key, axis, swipe and touch read words[1]
                // directly, so they need an argument.
                case "wait": Run((int)Math.Round(Number(words[1]) / Engine.FrameLength)); break;
                case "frames": Run(int.Parse(words[1])); break;
                case "hit":
                // hit and leave share one path and differ only in the enter flag.
                case "leave": Hit(words[0] == "hit", words); Engine.Frame(); break;
                case "key":
                    // An unknown key name is reported, but a frame still runs.
                    if (Input.TryKey(words[1], out KeyCode key)) Input.HoldKey(key); else Say("no key " + words[1]);
                    Engine.Frame();
                    break;
                // Runs no frame, so the axis value only matters from the next command that steps
                // frames.
                case "axis": Input.SetAxis(words[1], Number(words[2])); break;
                // `up` swipes from 100 to 300; any other word gives the 100 to -100 direction.
                case "swipe": SimpleGesture.Emit(100, words[1] == "up" ? 300 : -100); Engine.Frame(); break;
                // The same motion as raw touches: both phases are queued before the single frame
                // runs.
                case "touch":
                    Input.AddTouch(TouchPhase.Began, 100);
                    Input.AddTouch(TouchPhase.Ended, words[1] == "up" ? 300 : -100);
                    Engine.Frame();
                    break;
                case "show": Show(); break;
                // Only sets the flag; the check below does the quitting for this and for quits
                // requested by game code.
                case "quit": Engine.QuitRequested = true; break;
                default: Say("unknown command: " + words[0]); break;
            }
            if (Engine.QuitRequested) Quit();
            return Flush();
        }

        public static bool Quitting => Engine.QuitRequested;

        /// <summary>What Unity does when the program ends.</summary>
        public static void Quit()
        {
            Engine.Quit();
            Say("The game has ended; PlayerPrefs are saved.");
        }

        static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>
        /// Stops as soon as a quit is requested, so no frames run after the game asked to end.
        /// </summary>
        static void Run(int frames)
        {
            for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Frame();
        }

        static void Say(string line) => output.Add(line);

        /// <summary>The lines printed since the last command; a line printed many times is shown once with its count.</summary>
        static string Flush()
        {
            var text = new StringBuilder();
            // GroupBy keeps the order of first appearance and counts across the whole buffer, not
            // only neighbours: A, B, A prints "A   (x2)" then "B".
            foreach (var group in output.GroupBy(l => l))
                text.AppendLine(group.Count() > 1 ? group.Key + "   (x" + group.Count() + ")" : group.Key);
            output.Clear();
            return text.ToString();
        }

        /// <summary>A click goes through only if the control is active, interactable and under no closed CanvasGroup.</summary>
        static void Click(string name)
        {
            // Matches controls that are active in the hierarchy, have a Selectable and are named
            // either the full argument or, when the argument has a space, its first word. So
            // `click toggle 2` also reaches both objects named "toggle".
            var controls = Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<Selectable>() != null
                && (o.name == name || o.name == name.Split(' ')[0] && name.Contains(' '))).ToList();
            // Takes the first clickable match in Engine.Objects order, so with duplicate names a
            // locked or blocked one is passed over.
            GameObject target = controls.FirstOrDefault(Clickable);
            if (target == null)
            {
                // No active match at all gives "no button"; matches that are all locked give "not
                // interactable".
                Say(controls.Count == 0 ? "There is no button " + name + " on the screen." : name + " is not interactable.");
                return;
            }
            Selectable control = target.GetComponent<Selectable>();
            // The toggle flips before its handler runs, so the handler reads the new state.
            if (control is Toggle toggle) toggle.isOn = !toggle.isOn;
            // A failing handler is logged through the engine instead of ending the command, so Do
            // still runs its frame and flushes.
            try { control.onClick?.Invoke(); }
            catch (Exception e) { Engine.LogException(e); }
        }

        /// <summary>
        /// A control is clickable when its own interactable is set and no CanvasGroup on it or any
        /// ancestor is non-interactable. The END group in the level scenes starts non-interactable,
        /// for example, so retry and main show as locked until the end screen enables it.
        /// </summary>
        static bool Clickable(GameObject go)
        {
            if (!go.GetComponent<Selectable>().interactable) return false;
            for (Transform t = go.transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<CanvasGroup>() is CanvasGroup g && !g.interactable) return false;
            return true;
        }

        /// <summary>The monkey touches (or leaves) an object of that name and tag. `hit Col on Head` hits the monkey's head.</summary>
        static void Hit(bool enter, string[] words)
        {
            // `hit Col on Head` gives on = 2, part "Head" and what = [hit, Col], so Collide(Head,
            // "Col", null, true). Without "on", the monkey is the target and a third word is the
            // tag: `hit rock dart`. "on" must be followed by a word.
            int on = Array.IndexOf(words, "on");
            string part = on > 0 ? words[on + 1] : "monkey";
            string[] what = on > 0 ? words.Take(on).ToArray() : words;
            GameObject target = GameObject.Find(part);
            if (target == null) Say("There is no " + part + " in this scene.");
            else Engine.Collide(target, what[1], what.Length > 2 ? what[2] : null, enter);
        }

        /// <summary>Prints the screen: texts, buttons, sliders, images and toggles of active objects, then what moved or sounded.</summary>
        static void Show()
        {
            // Prints a header, then every root's tree, then GUI boxes, then the recorded events.
            // Clearing the events afterwards means each `show` lists only what happened since the
            // previous one.
            Scene scene = SceneManager.GetActiveScene();
            Say("== scene " + scene.name + " (build index " + scene.buildIndex + "), time scale " + Time.timeScale + ", sound " + (AudioListener.volume > 0 ? "on" : "off"));
            // The roots are copied to an array first, so the walk works on a fixed set of roots.
            foreach (GameObject root in Engine.Objects.Where(o => o.transform.parent == null).ToArray()) Show(root, 0);
            foreach (string box in GUI.Boxes) Say("GUI box: " + box);
            foreach (string e in Engine.Events) Say("* " + e);
            Engine.Events.Clear();
        }

        static void Show(GameObject go, int depth)
        {
            // An inactive object hides its whole subtree, since children are only visited below.
            if (!go.activeInHierarchy) return;
            string pad = new string(' ', depth * 2), name = pad + go.name;
            if (go.GetComponent<Text>() is Text text && text.enabled && text.text.Trim() != "") Say(name + ": " + text.text);
            // A Toggle is printed as a checkbox and never also as a button. "locked" uses
            // Clickable, so a button blocked by a parent CanvasGroup shows as locked too.
            if (go.GetComponent<Toggle>() is Toggle toggle) Say(name + ": [" + (toggle.isOn ? "x" : " ") + "]");
            else if (go.GetComponent<Button>() is Button) Say(name + ": [button" + (Clickable(go) ? "" : ", locked") + "]");
            if (go.GetComponent<Slider>() is Slider slider) Say(name + ": slider " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
            // Alpha is printed only when below 1, so fully opaque images stay short.
            if (go.GetComponent<Image>() is Image image)
                Say(name + ": image " + (image.enabled ? "shown" : "hidden") + (image.color.a < 1 ? ", alpha " + image.color.a.ToString("0.00", CultureInfo.InvariantCulture) : ""));
            // Positions are printed only for the monkey, spawned clones and the camera; only the
            // monkey also shows its heading.
            if (go.name == "monkey" || go.name.EndsWith("(Clone)") || go.name == "Main Camera")
                Say(name + " at " + go.transform.position + (go.name == "monkey" ? ", turned " + go.transform.eulerAngles.y.ToString("0", CultureInfo.InvariantCulture) + " degrees" : ""));
            foreach (Transform child in go.transform) Show(child.gameObject, depth + 1);
        }
    }
}
