// A plain stand-in for the Unity engine: the frame's input and time, set by the host, and quitting.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Space,
        Escape
    }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector2 mouseScrollDelta { get; set; }

        /// <summary>
        /// Unset axes give 0 here; Unity throws for undefined axes.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        // Clears this frame's input before the next frame.
        public static void Reset()
        {
            axes.Clear();
            keysDown.Clear();
            mouseScrollDelta = new Vector2();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; set; }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }
}
