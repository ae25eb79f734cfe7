// Stand-in for the Unity engine (its 4.x API), the host of src/: only the members that src calls,
// each doing the plain work. It renders nothing and searches no collisions; Engine.cs plays the
// host's part (scenes, frames, coroutines, taps, trigger messages).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Collider collider => GetComponent<Collider>();
        public Animation animation => GetComponent<Animation>();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Renderer renderer => gameObject.renderer;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Collider collider => gameObject.collider;
        public Animation animation => gameObject.animation;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>
        /// Returns nothing here, where Unity's returns a Coroutine; as in Unity, the first step
        /// runs at once.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
    }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;

        /// <summary>
        /// Velocity changes at once here, by force over mass times the frame's Time.deltaTime, or
        /// by force over mass for Impulse; Unity applies added forces in its next physics step, on
        /// the fixed time step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += force / mass * (mode == ForceMode.Impulse ? 1 : Time.deltaTime);
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Animation : Component
    {
        public bool isPlaying;

        /// <summary>
        /// Always returns true and leaves isPlaying set for good; Unity's Play returns false when
        /// there is no clip to play, and isPlaying turns false when the clip ends.
        /// </summary>
        public bool Play() => isPlaying = true;
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public readonly List<AudioClip> played = new List<AudioClip>();

        /// <summary>
        /// Only records the clip and nothing is heard, whereas Unity plays it.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class Texture
    {
        public string name;
    }

    public class Texture2D : Texture { }

    public class GUITexture : Component
    {
        public Rect pixelInset;
    }

    public struct LayerMask
    {
        public int value;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1, SystemSetting = -2;
    }

    /// <summary>The device's screen; the host sets its size.</summary>
    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static ScreenOrientation orientation;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    /// <summary>The device's input; the host sets its tilt.</summary>
    public static class Input
    {
        public static Vector3 acceleration;
    }

    /// <summary>Saved settings, kept in memory; a key holds an int or a float, as it was set.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
    }

    public static class Application
    {
        public static int loadedLevel;
        /// <summary>The address that OpenURL was last given.</summary>
        public static string openedURL;

        /// <summary>Loads a registered scene at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.pending = index;
        public static void LoadLevel(string name) => Engine.pending = Engine.IndexOf(name);
        /// <summary>
        /// Only records the address, whereas Unity opens it on the device.
        /// </summary>
        public static void OpenURL(string url) => openedURL = url;
    }

    public class WWW
    {
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame { }

    public class RectOffset
    {
        public int left, right;
    }

    public class GUIStyle
    {
        public int fontSize;
        public RectOffset padding = new RectOffset();
    }

    public class GUISkin
    {
        public GUIStyle button = new GUIStyle();
    }

    /// <summary>Immediate-mode GUI: each call records what it draws, and a control under the
    /// host's tap takes it.</summary>
    public static class GUI
    {
        public static GUISkin skin;

        /// <summary>
        /// A button here fires when the host's tap falls inside it during the GUI pass, whereas
        /// Unity's fires on a mouse or touch release over it.
        /// </summary>
        public static bool Button(Rect position, string text) => Engine.Control("Button", position, text) != null;
        public static bool Button(Rect position, Texture image) => Engine.Control("Button", position, image?.name) != null;
        public static void DrawTexture(Rect position, Texture image) => Engine.Drawn.Add(new Drawing("Texture", position, image?.name));
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            var tap = Engine.Control("Slider", position, "slider");
            return tap == null ? value : Mathf.Lerp(leftValue, rightValue, (tap.Value.x - position.x) / position.width);
        }
    }
}
