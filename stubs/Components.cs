// Stand-in for the Unity engine: the built-in components that the game's scripts call. Sounds,
// animations and vibration are recorded so that the host can show them. Unity cannot run here.
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => Set(name, value);
        public void SetInteger(string name, int value) => Set(name, value);

        void Set(string name, object value)
        {
            if (values.TryGetValue(name, out object old) && old.Equals(value)) return;
            values[name] = value;
            Engine.Record("animator " + gameObject.name + ": " + name + " = " + value);
        }

        internal override Component CopyFor(GameObject owner) => new Animator { gameObject = owner };
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// Only records the name. Unity's Animation.Play returns false when no clip of that name
        /// exists, but this stub returns true for any name.
        /// </summary>
        public bool Play(string animation)
        {
            Engine.Record("animation " + gameObject.name + ": " + animation);
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Engine.Record("sound " + gameObject.name);
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public static class Handheld
    {
        public static void Vibrate() => Engine.Record("vibrate");
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Rigidbody : Component
    {
        /// <summary>The sum of the forces added; physics is not simulated.</summary>
        public Vector3 force;
        public void AddForce(Vector3 f)
        {
            force += f;
            Engine.Record(gameObject.name + " pushed by " + f);
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class CanvasGroup : Component
    {
        public bool interactable = true;
    }

    public class GUIStyle { }

    public static class GUI
    {
        internal static readonly List<string> boxes = new List<string>();
        /// <summary>The boxes drawn in the last frame's OnGUI.</summary>
        public static IReadOnlyList<string> Boxes => boxes;
        /// <summary>
        /// Draws nothing; it records the text and position for the host. Unity would draw a box on
        /// screen during OnGUI.
        /// </summary>
        public static void Box(Rect position, string text) => boxes.Add(text + " at (" + position.x + ", " + position.y + ")");
    }
}

namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        public bool interactable = true;
        /// <summary>Host side: the handler that a click on this control calls.</summary>
        public System.Action onClick;
    }

    public class Button : Selectable { }

    public class Toggle : Selectable
    {
        public bool isOn = true;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.Animations
{
    public enum Axis { None = 0, X = 1, Y = 2, Z = 4 }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    public class Score { }
}
