// Stand-in for the Unity 4 engine (UnityEngine): time, input, level loading, the screen and the
// coroutine yield types, as the scripts in src/ call them. The host (Scene.cs) advances time, holds
// and releases keys and unloads a level at the end of the frame that loads another.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Every frame lasts 0.02 s.</summary>
        public static float deltaTime => Scene.FrameLength;

        /// <summary>Seconds since the first frame, which runs at 0.</summary>
        public static float time => (float)Scene.Now;

        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>Keys and buttons are one set of names, held and released by the host.</summary>
    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>();
        internal static readonly Dictionary<string, int> pressedIn = new Dictionary<string, int>();
        internal static readonly Dictionary<string, int> releasedIn = new Dictionary<string, int>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetButton(string buttonName) => held.Contains(buttonName);

        public static bool GetKey(string name) => held.Contains(name);

        /// <summary>True in the first frame after the host pressed it.</summary>
        public static bool GetKeyDown(string name) => pressedIn.TryGetValue(name, out var at) && at == Scene.FrameIndex;

        /// <summary>True in the first frame after the host released it.</summary>
        public static bool GetKeyUp(string name) => releasedIn.TryGetValue(name, out var at) && at == Scene.FrameIndex;

        /// <summary>An axis the host set, else the arrow keys for "Vertical" and "Horizontal", else 0.</summary>
        public static float GetAxis(string axisName)
        {
            if (axes.TryGetValue(axisName, out var value)) return value;
            if (axisName == "Vertical") return Key("up") - Key("down");
            if (axisName == "Horizontal") return Key("right") - Key("left");
            return 0;
        }

        static float Key(string name) => GetKey(name) ? 1 : 0;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>The scene is unloaded at the end of this frame; the next one is not here, so it stays empty.</summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Scene.Log("load " + name);
            Scene.Unload();
        }

        public static void LoadLevel(int index) => LoadLevel(index.ToString());

        public static void Quit() => Scene.Log("quit");
    }

    public static class Screen
    {
        static bool cursor = true;

        public static int width => 1024;
        public static int height => 768;

        public static bool showCursor
        {
            get => cursor;
            set
            {
                if (cursor == value) return;
                cursor = value;
                Scene.Log(value ? "cursor shown" : "cursor hidden");
            }
        }

        internal static void Reset() => cursor = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class Coroutine
    {
        internal Coroutine()
        {
        }
    }

    public enum Space
    {
        World,
        Self
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
