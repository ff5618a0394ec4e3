// Stand-in for the Unity engine (the host program): time, scenes, the screen, input, saved preferences,
// the log, and the assets (textures, sounds, materials, prefabs), which are blank placeholders: nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static Stopwatch clock = Stopwatch.StartNew();
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float timeScale = 1f;
        // FixedUpdate runs every fixedDeltaTime of game time, at most maximumDeltaTime's worth in a frame
        internal const float fixedDeltaTime = 0.02f, maximumDeltaTime = 0.3333333f;
        internal static float fixedTime;
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
        public static int frameCount { get { return PlayerLoop.frameCount; } }
        static float lastRealTime;
        // game time goes on timeScale times as fast as real time
        internal static void Tick()
        {
            float now = realtimeSinceStartup;
            // deltaTime is not capped here, unlike Unity, which limits it to maximumDeltaTime each
            // frame.
            deltaTime = (now - lastRealTime) * timeScale;
            time += deltaTime;
            lastRealTime = now;
        }
    }

    public enum RuntimePlatform { WindowsEditor, OSXEditor, WindowsPlayer, Android, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        /// <summary>
        /// Always LinuxPlayer, unlike Unity, which reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static string persistentDataPath = System.IO.Directory.GetCurrentDirectory();
        public static string streamingAssetsPath = System.IO.Directory.GetCurrentDirectory();
        public static string dataPath = System.IO.Directory.GetCurrentDirectory();
        public static bool isQuitting;
        public static bool runInBackground;
        public static void LoadLevel(string name) { PlayerLoop.LoadLevel(name); }
        public static void LoadLevelAdditive(string name) { PlayerLoop.LoadAdditive(name); }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            PlayerLoop.LoadLevel(name);
            PlayerLoop.Later(0f, () => op.isDone = true);
            return op;
        }
        public static AsyncOperation LoadLevelAdditiveAsync(string name)
        {
            LoadLevelAdditive(name);
            // Returned already done, unlike Unity's, which finishes on a later frame.
            return new AsyncOperation { isDone = true };
        }
        public static void Quit() { isQuitting = true; }
        public static void CaptureScreenshot(string file) { }
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
        public static int sleepTimeout;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held only in this dictionary, and Save does nothing, so prefs end with the process,
        /// unlike Unity's, which are stored on disk.
        /// </summary>
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string def) { return prefs.TryGetValue(key, out object v) && v is string s ? s : def; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int def) { return prefs.TryGetValue(key, out object v) && v is int i ? i : def; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float def) { return prefs.TryGetValue(key, out object v) && v is float f ? f : def; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { prefs.Remove(key); }
        public static void DeleteAll() { prefs.Clear(); }
        public static void Save() { }
    }

    public static class Debug
    {
        /// <summary>Where the log goes; the host may point it elsewhere.</summary>
        public static Action<string> output = s => Console.Error.WriteLine(s);
        public static void Log(object message) { output("" + message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { output("Warning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { output("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception e) { output("Exception: " + e); }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
        public static void Break() { }
    }

    public class Texture : Object { public int width, height; }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
    /// <summary>
    /// Even an unknown name gives a new shader, unlike Unity, which returns null.
    /// </summary>
    public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }
    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
        public Shader shader;
        public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
        public Material() { }
        public Material(Material m) { mainTexture = m.mainTexture; color = m.color; shader = m.shader; }
        public Material(Shader s) { shader = s; }
    }
    public class AudioClip : Object { public float length; }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material m_material = new Material();
        Renderer m_owner;
        // material is this renderer's own: a copied renderer (an instantiated prefab's) copies it when first asked
        public Material material { get { if (m_owner != this) { m_material = new Material(m_material); m_owner = this; } return m_material; } set { m_material = value; m_owner = this; } }
        public Material sharedMaterial { get { return m_material; } set { m_material = value; } }
        /// <summary>
        /// One material only: the getter gives a one-element array and the setter keeps value[0],
        /// unlike Unity's per-submesh list.
        /// </summary>
        public Material[] materials { get { return new[] { m_material }; } set { if (value.Length > 0) m_material = value[0]; } }
    }
    public class MeshRenderer : Renderer { }

    /// <summary>A collider's box: a bare collider is a point at its object, a box collider its box, scaled.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one, center;
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                // Rotation is ignored, unlike Unity, whose bounds enclose the rotated box.
                return new Bounds(transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop, mute, playOnAwake;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// With a clip, isPlaying stays true until Stop or Pause, unlike Unity, where it turns
        /// false once a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { }
    }
    public class AudioListener : Behaviour { public static float volume = 1f; }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// True even for a name with no clip, unlike Unity, which returns false then.
        /// </summary>
        public bool Play() { isPlaying = true; return true; }
        public bool Play(string name) { isPlaying = true; return true; }
        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 1f;
        /// <summary>
        /// The first camera found, not the one tagged MainCamera as in Unity.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
        public static Camera mainCamera { get { return main; } }
        /// <summary>
        /// No projection here: screen x and y serve as world x and y, unlike Unity, which projects
        /// through the camera.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(new Vector3(p.x, p.y, transform.position.z), Vector3.forward); }
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }
    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Vector3 point;
    }
    /// <summary>Nothing has a shape to hit: no ray hits anything.</summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit) { hit = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray, out hit); }
    }

    public enum KeyCode { None, Escape, Return, Space, Home, Menu, A, B, C, D, E, S, W }
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch { public Vector2 position, deltaPosition; public TouchPhase phase; public int fingerId; }
    /// <summary>No keyboard or touch screen: the Player presses controls directly.</summary>
    public static class Input
    {
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode k) { return false; }
        public static bool GetKey(KeyCode k) { return false; }
        public static bool GetMouseButtonDown(int b) { return false; }
        public static bool GetMouseButtonUp(int b) { return false; }
        public static bool GetMouseButton(int b) { return false; }
        public static Touch GetTouch(int i) { return new Touch(); }
    }

    /// <summary>No immediate-mode GUI is drawn: no button is ever pressed.</summary>
    public static class GUI
    {
        public static bool Button(Rect r, string text) { return false; }
        public static void Label(Rect r, string text) { }
    }

    public class AssetBundle : Object
    {
        public Object mainAsset;
        /// <summary>What the host's art puts into a bundle's prefab of that name (a figure's parts and clips); set by the host.</summary>
        public static Action<GameObject> Art;
        /// <summary>
        /// Loads by name from Resources, not from the bundle as Unity does.
        /// </summary>
        public Object Load(string name) { return Resources.Load(name); }
        /// <summary>A bundle's prefab is a figure: a blank object with the sprite animation its callers read.</summary>
        public Object Load(string name, Type type)
        {
            Object o = Resources.Load(name, type);
            if (o is GameObject g) g.AddComponent(PlayerLoop.FindType("EasyMotion2D.SpriteAnimation"));
            if (o is GameObject a && Art != null) Art(a);
            return o;
        }
        public void Unload(bool all) { }
    }

    /// <summary>There is no network beyond the game server: a download finishes at once with a bundle of blank assets.</summary>
    public class WWW : IDisposable
    {
        public string url;
        /// <summary>
        /// Done at once with no error and nothing fetched, unlike Unity, which downloads over later
        /// frames.
        /// </summary>
        public bool isDone { get { return true; } }
        public string error { get { return null; } }
        public float progress { get { return 1f; } }
        public AssetBundle assetBundle = new AssetBundle();
        public WWW(string url) { this.url = url; }
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
        public void Dispose() { }
    }

    public static class Caching { public static bool ready { get { return true; } } public static bool CleanCache() { return true; } }

    /// <summary>Assets are blank placeholders: a material, a prefab (an empty game object, with the component the
    /// game reads from it) or a sound by its path, else a texture.</summary>
    public static class Resources
    {
        static readonly string[] materials = { "SimpleSprite", "label_BG", "fly", "line" };
        static readonly Dictionary<string, string> prefabs = new Dictionary<string, string> { { "Text", "SpriteText" } };
        public static Object Load(string path)
        {
            Type t = typeof(Texture2D);
            if (Array.IndexOf(materials, path) >= 0) t = typeof(Material);
            else if (path == "Text" || path.Contains("/Prefab/")) t = typeof(GameObject);
            else if (path.StartsWith("_music_sound/")) t = typeof(AudioClip);
            else if (path.StartsWith("Root/SpriteAnimation")) t = PlayerLoop.FindType("EasyMotion2D.SpriteAnimationClip") ?? t;
            return Load(path, t);
        }
        public static Object Load(string path, Type type)
        {
            if (type == typeof(GameObject))
            {
                GameObject g = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
                PlayerLoop.Unregister(g);
                g.isAsset = true;
                if (prefabs.TryGetValue(path, out string component)) g.AddComponent(PlayerLoop.FindType(component));
                return g;
            }
            // Any path gives a blank asset, unlike Unity, which returns null when nothing is
            // there.
            Object o = (Object)Activator.CreateInstance(type);
            o.name = path;
            return o;
        }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }
}
