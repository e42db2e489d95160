// Stand-in for the Unity engine: camera, screen, 2D physics bodies, and plain stand-ins for the
// devices and services (audio, particles, sprites, touch input, browser, leaderboard, textures).
// Nothing is drawn or heard; each keeps what it was asked to do, so a run can see it.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Color backgroundColor;
        public float aspect => (float)Screen.width / Screen.height;
        public static Camera main => Object.FindObjectOfType<Camera>();

        public Vector3 ViewportToWorldPoint(Vector3 point)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (point.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (point.y - 0.5f) * 2 * orthographicSize, c.z + point.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 point)
        {
            Vector3 c = transform.position;
            return new Vector3((point.x - c.x) / (2 * orthographicSize * aspect) + 0.5f, (point.y - c.y) / (2 * orthographicSize) + 0.5f, point.z - c.z);
        }
    }

    public static class Screen
    {
        public static int width, height;
    }

    public enum RigidbodyConstraints2D { None, FreezeAll }

    /// <summary>Moved by the engine's physics step: velocity in units a second, angularVelocity in degrees a second about z.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public RigidbodyConstraints2D constraints;
        public Vector2 position { get => transform.position; set => transform.position = value; }
    }

    /// <summary>A circle of the given radius around its object's position.</summary>
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float level = 1;
        public float volume { get => level; set => level = Math.Clamp(value, 0, 1); }
        public bool isPlaying { get; private set; }
        public AudioClip lastPlayed { get; private set; }
        public void Play() { isPlaying = true; lastPlayed = clip; }
        public void PlayOneShot(AudioClip shot) { lastPlayed = shot; }
    }

    public class ParticleSystem : Component
    {
        public struct MainModule { public float startLifetimeMultiplier; }
        public MainModule main;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class SpriteRenderer : Behaviour { }

    /// <summary>A touch screen: the host holds it at a screen point or lets go.</summary>
    public static class Input
    {
        static bool held;
        public static Vector3 mousePosition;
        public static bool GetMouseButton(int button) => held && button == 0;
        public static void Hold(Vector2 screenPoint) { held = true; mousePosition = screenPoint; }
        public static void Release() { held = false; }
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static string lastOpenedURL;
        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-data")).FullName;
        public static void OpenURL(string url) { lastOpenedURL = url; Console.WriteLine("open " + url); }
        public static void Quit() { Engine.quit = true; }
    }

    /// <summary>The leaderboard service: reports are written to the console and kept.</summary>
    public static class Social
    {
        public static readonly List<(string board, long score)> reported = new List<(string board, long score)>();
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            reported.Add((board, score));
            Console.WriteLine("leaderboard " + board + ": " + score);
            callback(true);
        }
    }

    public enum TextureFormat { ARGB32 }

    public class Texture : Object
    {
        public int width, height;
    }

    /// <summary>Holds no pixels: LoadImage takes the size from a PNG's header.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; }
        public bool LoadImage(byte[] data)
        {
            byte[] signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
            if (data.Length < 24 || !data.Take(8).SequenceEqual(signature)) return false;
            width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
            height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
            return true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}

namespace UnityEngine.UI { }
namespace TMPro { }
