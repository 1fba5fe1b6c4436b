// Stand-in for UnityEngine's services, values and plain components: time, scenes, resources, input, PlayerPrefs, log, audio, cameras, physics holders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static int Min(int a, int b) => Math.Min(a, b);
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime;
        public static float time => (float)Engine.time;
    }

    public static class Application
    {
        public static int loadedLevel = -1;
        public static string loadedLevelName;
        public static void LoadLevel(string name) => Engine.levelToLoad = name;
        public static void LoadLevel(int index) => Engine.levelToLoad = index;
        public static void OpenURL(string url) => Engine.Log("[url] " + url);
        public static void Quit()
        {
            Engine.Log("[quit]");
            Engine.quit = true;
        }
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.prefabs.TryGetValue(path, out var prefab) ? prefab : null;
        /// <summary>
        /// Does nothing here; Unity unloads assets nothing references and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keyDown == key;
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> prefs = new SortedDictionary<string, int>();
        public static IEnumerable<KeyValuePair<string, int>> All => prefs;
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message?.ToString());
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake = true;

        public void Play() => Engine.Log("[audio] play " + clip?.name + (loop ? " (loop)" : ""));
        public void Stop() => Engine.Log("[audio] stop " + clip?.name);

        /// <summary>
        /// volumeScale is ignored; Unity scales the shot's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Engine.Log("[audio] play " + clip?.name);
    }

    public class Camera : Behaviour
    {
        public float aspect;
        public static Camera main => Engine.objects.Where(go => go.tag == "MainCamera" && go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class Light : Behaviour
    {
        public float intensity;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Rigidbody : Component
    {
        public Vector3 force;
        /// <summary>
        /// Only sums the raw vector; Unity turns it into the body's local frame and applies it
        /// through physics.
        /// </summary>
        public void AddRelativeForce(float x, float y, float z) => force = force + new Vector3(x, y, z);
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class ParticleSystem : Component
    {
        public bool loop = true, enableEmission = true;
    }

    public class Material : Object
    {
        public Color color;
    }

    public class MeshRenderer : Component
    {
        public Material[] materials;
    }
}
