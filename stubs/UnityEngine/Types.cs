// Stand-in for the Unity engine, not Unity: values, plain components with no simulation, prefs and UI.
using System;
using System.Collections.Generic;

namespace UnityEngine {

    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static readonly Vector3 zero = new Vector3(0, 0), one = new Vector3(1, 1, 1), right = new Vector3(1, 0),
            back = new Vector3(0, 0, -1), forward = new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion {
        public static readonly Quaternion identity = new Quaternion();
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf {
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Kept in memory for the process.</summary>
    public static class PlayerPrefs {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out string value) ? value : "";
        public static void DeleteAll() => values.Clear();
    }

    public static class Application {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public class HideInInspector : Attribute { }

    public class Rigidbody : Component { }
    public class Rigidbody2D : Component { }
    public class Animator : Behaviour { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
    }

    public class Renderer : Component {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    /// <summary>Emit only counts the particles; Stop clears them.</summary>
    public class ParticleSystem : Component {
        public int particleCount;
        public void Emit(int count) => particleCount += count;
        public void Stop() => particleCount = 0;
    }

    /// <summary>A clip is only recorded as playing.</summary>
    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool isPlaying;
        public void PlayDelayed(float delay) => isPlaying = true;
    }
}

namespace UnityEngine.UI {
    public class Image : Behaviour {
        public Sprite sprite;
    }

    public class Text : Behaviour {
        public string text;
    }
}

namespace UnityEngine.EventSystems {
    /// <summary>The host sets currentSelectedGameObject when it presses a button.</summary>
    public class EventSystem {
        public static EventSystem current = new EventSystem();
        public GameObject currentSelectedGameObject;
    }
}
