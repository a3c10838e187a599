// Stand-in for Unity's engine (UnityEngine), which can't be had here: its values, components,
// assets and services, with only the members that the scripts, the host and the stand-ins call.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }

        public bool Overlaps(Rect other) { return x < other.x + other.width && other.x < x + width && y < other.y + other.height && other.y < y + height; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }

        public static float Max(float a, float b) { return Math.Max(a, b); }

        public static float Min(float a, float b) { return Math.Min(a, b); }

        public static float Floor(float f) { return (float)Math.Floor(f); }

        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
    }

    public static class Random
    {
        static System.Random mRandom = new System.Random();

        public static int Range(int min, int max) { return mRandom.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this run in this stub, unlike Unity, which stores them
        /// for later runs.
        /// </summary>
        static Dictionary<string, int> mInts = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) { return mInts.TryGetValue(key, out int value) ? value : defaultValue; }

        public static void SetInt(string key, int value) { mInts[key] = value; }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static bool fullScreen;
        /// <summary>
        /// The screen size is fixed at 1024 × 768 in this stub until SetResolution changes it,
        /// whereas Unity reports the real window size.
        /// </summary>
        public static int width = 1024, height = 768;
        public static Resolution currentResolution = new Resolution { width = 1920, height = 1080 };

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class GUI
    {
        public static List<string> mTexts = new List<string>();

        public static bool Button(Rect position, string text)
        {
            // This stub records the text and never reports a click, unlike Unity, where the call
            // returns true when its button is clicked.
            mTexts.Add(text);
            return false;
        }
    }

    public struct LayerMask
    {
        static readonly string[] mNames = { "Default", "GUI", "GameUI" };

        public static int NameToLayer(string layerName) { return Array.IndexOf(mNames, layerName); }
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    // The screen point is the world point: the host lays the scene out in screen pixels.
    public class Camera : Behaviour
    {
        public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
    }

    public static class Physics
    {
        // The collider hit is the last one made, the one drawn on top.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { collider = Engine.Boxes().FindLast(box => box.WorldRect().Contains(ray.origin)) };
            return hitInfo.collider != null;
        }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 size, center;

        internal Rect WorldRect()
        {
            Vector3 scale = transform.lossyScale, middle = transform.position + Vector3.Scale(center, scale);
            return new Rect(middle.x - size.x * scale.x / 2, middle.y - size.y * scale.y / 2, size.x * scale.x, size.y * scale.y);
        }
    }

    public class ParticleSystem : Component
    {
        public float emissionRate;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1, pitch = 1;
        float mEnd = -1;

        public bool isPlaying { get { return loop ? mEnd >= 0 : Time.realtimeSinceStartup < mEnd; } }

        /// <summary>
        /// The end time ignores pitch in this stub, unlike Unity, where a pitch above 1 ends a clip
        /// sooner.
        /// </summary>
        public void Play() { mEnd = Time.realtimeSinceStartup + (clip == null ? 0 : clip.length); }
    }

    public class AnimationCurve { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Texture2D : Object
    {
        public int width, height;
    }

    public class ScriptableObject : Object { }

    public sealed class ExecuteInEditMode : Attribute { }

    public class WaitForSeconds
    {
        internal float mSeconds;

        public WaitForSeconds(float seconds) { mSeconds = seconds; }
    }

    // Reads a local picture, "file://" or a plain path, at once; the size comes from the PNG header.
    public class WWW
    {
        public string error;
        public Texture2D texture;

        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            try
            {
                byte[] png = File.ReadAllBytes(path);
                texture = new Texture2D { name = path, width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) };
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }

    public static class Resources
    {
        static Dictionary<string, Object> mAssets = new Dictionary<string, Object>();

        // What the host registers is an asset, not a part of the scene.
        public static void Add(string path, Object asset)
        {
            mAssets[path] = asset;
            if (asset is GameObject g) Engine.mObjects.Remove(g);
        }

        public static T Load<T>(string path) where T : Object
        {
            mAssets.TryGetValue(path, out Object asset);
            return asset as T;
        }

        // Nothing is held that the garbage collector would not free.
        public static void UnloadUnusedAssets() { }
    }
}
