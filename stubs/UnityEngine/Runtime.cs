// Stand-in for the Unity engine (not Unity's code): time, input, logging, the application and
// screen settings, and the value types.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }

        /// <summary>Each frame lasts one frame at the target frame rate (30 when none is set).</summary>
        internal static void Advance()
        {
            // Every frame lasts a fixed 1/targetFrameRate seconds (1/30 when it is -1), and
            // unscaled time equals scaled time; Unity measures the real frame time and applies
            // Time.timeScale.
            deltaTime = unscaledDeltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            time += deltaTime;
            frameCount++;
        }
        internal static void Reset() { time = deltaTime = unscaledDeltaTime = 0; frameCount = 0; }
    }

    public enum KeyCode { None, R = 114, Escape = 27, F5 = 286, LeftCommand = 310 }

    /// <summary>Keys count as held and pressed for the one frame they arrive in: a terminal reports
    /// presses, not holds.</summary>
    public static class Input
    {
        static readonly ConcurrentQueue<KeyCode> arrived = new ConcurrentQueue<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>Keys that arrive together; they are down during the next frame.</summary>
        public static void PressKeys(params KeyCode[] keys) { foreach (var k in keys) arrived.Enqueue(k); }

        /// <summary>Reads keys typed in the terminal (F5, Escape, r) on a background thread.</summary>
        public static void ListenToTerminal()
        {
            if (Console.IsInputRedirected) return;
            var t = new System.Threading.Thread(() =>
            {
                while (true)
                {
                    var k = Console.ReadKey(true);
                    if (k.Key == ConsoleKey.F5) PressKeys(KeyCode.F5);
                    else if (k.Key == ConsoleKey.Escape) PressKeys(KeyCode.Escape);
                    else if (k.KeyChar == 'r') PressKeys(KeyCode.R);
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        internal static void BeginFrame() { while (arrived.TryDequeue(out var k)) down.Add(k); }
        internal static void EndFrame() { down.Clear(); }
        internal static void Clear() { EndFrame(); while (arrived.TryDequeue(out _)) { } }

        public static bool GetKey(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKey(string name)
        {
            if (name == "left cmd") return GetKey(KeyCode.LeftCommand);
            // An unknown name gives false here, where Unity throws an ArgumentException; any
            // KeyCode member name, in any letter case, is accepted.
            return Enum.TryParse(name, true, out KeyCode k) && GetKey(k);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    /// <summary>The stand-in player is an Android player; the host sets its folders.</summary>
    public static class Application
    {
        /// <summary>
        /// Always Android and never the editor, whatever the host; Unity reports the platform it
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        public static string dataPath { get; set; }
        public static string persistentDataPath { get; set; }
        public static string streamingAssetsPath { get; set; }
        public static string temporaryCachePath { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void Quit()
        {
            // Unlike Unity, which closes the player, this does not end the process; it broadcasts
            // OnApplicationQuit and sets Player.quitRequested.
            Player.Broadcast("OnApplicationQuit");
            Player.quitRequested = true;
        }
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Resources
    {
        /// <summary>
        /// Unloads nothing, unlike Unity, which frees assets that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Finish();
            return op;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Ray
    {
        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }
    }

    public struct Ray2D
    {
        public Vector2 origin { get; set; }
        public Vector2 direction { get; set; }
    }

    public struct Bounds
    {
        public Vector3 center { get; set; }
        public Vector3 extents { get; set; }
    }
}
