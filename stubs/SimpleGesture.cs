// Stand-in for the Simple Gesture plug-in: a component that passes flick swipes to the callbacks
// registered with OnFlickSwipe. The host emits the swipes; there is no touch screen here.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GestureInfoSwipe
{
    public enum SwipeDirection { Up, Down, Left, Right }

    public Vector2 firstPosition;
    public Vector2 endPosition;
    public SwipeDirection direction;
}

public class SimpleGesture : MonoBehaviour
{
    internal static readonly List<Action<GestureInfoSwipe>> callbacks = new List<Action<GestureInfoSwipe>>();

    public static void OnFlickSwipe(Action<GestureInfoSwipe> callback) => callbacks.Add(callback);

    /// <summary>Host side: a swipe from one screen height to another, given to every callback whose script still exists.</summary>
    public static void Emit(float fromY, float toY)
    {
        var gesture = new GestureInfoSwipe
        {
            firstPosition = new Vector2(0, fromY),
            endPosition = new Vector2(0, toY),
            direction = toY > fromY ? GestureInfoSwipe.SwipeDirection.Up : GestureInfoSwipe.SwipeDirection.Down,
        };
        foreach (Action<GestureInfoSwipe> callback in callbacks.ToArray())
        {
            if (callback.Target is UnityEngine.Object owner && owner == null) continue;
            try { callback(gesture); }
            catch (Exception e) { Engine.LogException(e); }
        }
    }
}
