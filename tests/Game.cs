using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A fresh start of the game for each test, with a PlayerPrefs file of its own, driven as the
    /// example drives it: its scene table and its commands.
    /// </summary>
    public abstract class Game : IDisposable
    {
        readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

        protected Game()
        {
            Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
            Host.Start();
        }

        public void Dispose() => File.Delete(prefs);

        protected static string Do(params string[] commands) => string.Concat(commands.Select(Host.Do));

        /// <summary>Quits as a player would and starts the program again.</summary>
        protected static string Restart()
        {
            Do("quit");
            return Host.Start();
        }

        protected static GameObject Obj(string name) => GameObject.Find(name);
        protected static string Text(string name) => Obj(name).GetComponent<Text>().text;
        protected static bool Interactable(string name) => Obj(name).GetComponent<Selectable>().interactable;
        protected static Component Script(string type) => Obj("_GM").GetComponents<Component>().First(c => c.GetType().Name == type);
        protected static T Value<T>(Component script, string field) =>
            (T)script.GetType().GetField(field, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(script);

        protected static string[] Choices() => new[] { Text("ch1"), Text("ch2"), Text("ch3") };

        /// <summary>The question worked out as a player would, from the text on the screen.</summary>
        protected static int Answer()
        {
            string question = Text("Factquest");
            var tokens = question.Substring(0, question.IndexOf('=')).Replace("(", " ( ").Replace(")", " ) ").Replace("^", " ^ ")
                .Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            int at = 0;
            double Sum()
            {
                double v = Product();
                while (at < tokens.Count && (tokens[at] == "+" || tokens[at] == "-")) v = tokens[at++] == "+" ? v + Product() : v - Product();
                return v;
            }
            double Product()
            {
                double v = Power();
                while (at < tokens.Count && (tokens[at] == "*" || tokens[at] == "/")) v = tokens[at++] == "*" ? v * Power() : v / Power();
                return v;
            }
            double Power()
            {
                double v = Atom();
                return at < tokens.Count && tokens[at] == "^" && ++at > 0 ? Math.Pow(v, Power()) : v;
            }
            double Atom()
            {
                if (tokens[at] != "(") return double.Parse(tokens[at++], CultureInfo.InvariantCulture);
                at++;
                double v = Sum();
                at++;
                return v;
            }
            return (int)Math.Round(Sum());
        }

        /// <summary>The button showing the right answer, and one showing a wrong one.</summary>
        protected static string Right() => "Ch" + (Array.IndexOf(Choices(), Answer().ToString()) + 1);
        protected static string Wrong() => "Ch" + (Array.FindIndex(Choices(), c => c != "" && c != Answer().ToString()) + 1);

        /// <summary>Runs into a question trigger with a banana ahead, as in a run.</summary>
        protected static string NewQuestion() => Do("key 4", "hit Triger");
    }
}
