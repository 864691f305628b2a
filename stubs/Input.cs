// Stand-in for UnityEngine's Input, Time, Screen, PlayerPrefs, Application and Debug, written
// from the game's calls; not Unity. The host (Host.cs) presses keys, sets axes and loads scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { B, C, E, F, H, I, K, M, Escape, LeftShift, RightShift }

    public static class Input
    {
        // Unity's key names: "h", "left shift".
        static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name.Replace(" ", ""), true); }
        public static bool GetKey(string name) { return Host.held.Contains(Key(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }
        public static bool GetKeyDown(KeyCode key) { return Host.down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return Host.up.Contains(key); }
        /// <summary>
        /// An axis the host never set reads 0 here, where Unity throws for an axis not set up in
        /// its input settings.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return Host.axes.TryGetValue(axisName, out v) ? v : 0; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> store = new Dictionary<string, object>();
        public static bool HasKey(string key) { return store.ContainsKey(key); }
        public static int GetInt(string key) { object v; return store.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static void SetInt(string key, int value) { store[key] = value; }
        public static float GetFloat(string key) { object v; return store.TryGetValue(key, out v) && v is float ? (float)v : 0; }
        public static void SetFloat(string key, float value) { store[key] = value; }
        public static void DeleteAll() { store.Clear(); }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        // The current scene's objects go; the host's builder for this index makes the new one.
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Host.RemoveAll();
            Action build;
            if (Host.Scenes.TryGetValue(index, out build)) build();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(message); }
        public static void LogError(object message) { Write("Error: " + message); }
        static void Write(object message) { Console.WriteLine(message); Host.Logs.Add(message + ""); }
    }
}
