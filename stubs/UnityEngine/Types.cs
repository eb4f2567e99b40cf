// Stand-in for the Unity engine: values, maths, time, settings, logging and input as the game
// calls them. PlayerPrefs live in memory for the process; Debug lines go to the console.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public void Set(float newX, float newY, float newZ) { x = newX; y = newY; z = newZ; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

        public override string ToString() { return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public override string ToString() { return string.Format("RGBA({0:0.0}, {1:0.0}, {2:0.0}, {3:0.0})", r, g, b, a); }
    }

    public static class Mathf
    {
        public static int Abs(int i) { return Math.Abs(i); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
    }

    public class Random
    {
        private static System.Random sRandom = new System.Random();

        public static int seed { set { sRandom = new System.Random(value); } }

        /// <summary>min included, max excluded.</summary>
        public static int Range(int min, int max) { return max <= min ? min : sRandom.Next(min, max); }

        /// <summary>
        /// Max is never returned here, unlike Unity, whose float Range can return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)sRandom.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("log " + message); }
        public static void LogError(object message) { Console.WriteLine("error " + message); }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, int> sInts = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) { int v; return sInts.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { sInts[key] = value; }
        public static void DeleteAll() { sInts.Clear(); }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum RuntimePlatform { WindowsEditor, Android }

    public static class Application
    {
        /// <summary>Set by the host for the player it runs as.</summary>
        public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;

        /// <summary>
        /// Only stores the name in Engine.pendingLevel, unlike Unity, which loads the level itself.
        /// </summary>
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode held = KeyCode.None, heldBefore = KeyCode.None;

        /// <summary>
        /// Only one key counts as held at a time, unlike Unity.
        /// </summary>
        public static bool GetKey(KeyCode key) { return key == held; }
        public static bool GetKeyDown(KeyCode key) { return key == held && key != heldBefore; }
    }
}
