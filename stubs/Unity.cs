// Stands in for the Unity engine (UnityEngine): only the members the game's scripts call, and a
// frame loop (Engine) that plays Unity's part: loads screens, runs Awake, Start, Update, Invoke and
// the cameras' effects, and prints what a player would see or hear.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public static class Engine {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
        public static List<GameObject> objects = new List<GameObject> ();
        internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>> ();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> (), keysNext = new HashSet<KeyCode> ();

        public static void Say (object message) {
            Console.WriteLine (message);
        }

        internal static void Send (object target, string method, params object[] args) {
            MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) {
                m.Invoke (target, args);
            }
        }

        static List<MonoBehaviour> Behaviours () {
            return objects.ToList ().Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
        }

        internal static void Awake () {
            foreach (MonoBehaviour b in Behaviours ().Where (b => !b.awoken)) {
                b.awoken = true;
                Send (b, "Awake");
            }
        }

        public static void KeyDown (KeyCode key) {
            keysNext.Add (key);
        }

        public static void Frame () {
            Time.time += Time.deltaTime;
            keysDown = keysNext;
            keysNext = new HashSet<KeyCode> ();
            Awake ();
            foreach (MonoBehaviour b in Behaviours ().Where (b => b.enabled && !b.started)) {
                b.started = true;
                Send (b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours ().Where (b => b.enabled && b.started && !b.gameObject.destroyed)) {
                Send (b, "Update");
            }
            foreach (var due in invokes.Where (i => i.Item3 <= Time.time + 0.001f).ToList ()) {
                invokes.Remove (due);
                if (!due.Item1.gameObject.destroyed) {
                    Send (due.Item1, due.Item2);
                }
            }
            foreach (Camera camera in objects.ToList ().Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).Where (c => c)) {
                foreach (MonoBehaviour effect in camera.gameObject.components.OfType<MonoBehaviour> ().Where (b => b.enabled)) {
                    Send (effect, "OnRenderImage", new RenderTexture (), new RenderTexture ());
                }
            }
            keysDown.Clear ();
        }

        public static void Run (float seconds) {
            for (float end = Time.time + seconds; Time.time < end - 0.001f; ) {
                Frame ();
            }
        }
    }

    public class Object {
        public string name;

        /// <summary>
        /// Only a null reference tests false here, while in Unity a destroyed object also tests
        /// false.
        /// </summary>
        public static implicit operator bool (Object o) {
            return !ReferenceEquals (o, null);
        }

        /// <summary>
        /// Compares references only, so a destroyed object never equals null, unlike Unity.
        /// </summary>
        public static bool operator == (Object a, Object b) {
            return ReferenceEquals (a, b);
        }

        public static bool operator != (Object a, Object b) {
            return !ReferenceEquals (a, b);
        }

        public override bool Equals (object o) {
            return ReferenceEquals (this, o);
        }

        public override int GetHashCode () {
            return base.GetHashCode ();
        }

        public static T FindObjectOfType<T> () where T : Component {
            return Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<T> ()).FirstOrDefault (c => c);
        }

        /// <summary>
        /// Accepts only a GameObject, by cast; Unity also accepts a component and keeps its object.
        /// </summary>
        public static void DontDestroyOnLoad (Object target) {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object {
        internal List<Component> components = new List<Component> ();
        internal bool kept, destroyed;
        public bool activeSelf = true;
        public Transform transform;

        public GameObject (string name) {
            this.name = name;
            transform = AddComponent<Transform> ();
            Engine.objects.Add (this);
        }

        public bool activeInHierarchy {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public static GameObject Find (string name) {
            return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// Only sets the flag; Unity also runs Awake, OnEnable or OnDisable on the change.
        /// </summary>
        public void SetActive (bool value) {
            activeSelf = value;
        }

        /// <summary>
        /// Runs Reset at once and leaves Awake to the next Engine.Awake, while Unity runs Awake
        /// inside AddComponent for an active object and Reset only in the editor.
        /// </summary>
        public T AddComponent<T> () where T : Component, new () {
            T component = new T ();
            component.gameObject = this;
            component.name = name;
            components.Add (component);
            Engine.Send (component, "Reset");
            return component;
        }

        public T GetComponent<T> () where T : Component {
            return components.OfType<T> ().FirstOrDefault ();
        }

        /// <summary>
        /// Searches inactive children too, unlike Unity's default, which skips inactive objects.
        /// </summary>
        public T GetComponentInChildren<T> () where T : Component {
            return GetComponent<T> () ?? Engine.objects.Where (o => o.transform.parent == transform)
                .Select (o => o.GetComponentInChildren<T> ()).FirstOrDefault (c => c);
        }

        /// <summary>
        /// A message that no component receives is ignored here, while Unity's default logs an
        /// error.
        /// </summary>
        public void SendMessage (string method, object value) {
            foreach (Component c in components.ToList ()) {
                Engine.Send (c, method, value);
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject;

        public Transform transform {
            get { return gameObject.transform; }
        }

        public T GetComponent<T> () where T : Component {
            return gameObject.GetComponent<T> ();
        }

        public T GetComponentInChildren<T> () where T : Component {
            return gameObject.GetComponentInChildren<T> ();
        }
    }

    public class Transform : Component {
        public Vector3 position;
        public Transform parent;
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken, started;

        public void Invoke (string methodName, float time) {
            Engine.invokes.Add (Tuple.Create (this, methodName, Time.time + time));
        }

        public static void print (object message) {
            Engine.Say (message);
        }
    }

    public class Animator : Behaviour {
        public void SetTrigger (string trigger) {
            Engine.Say ("animation " + trigger + " on " + name);
        }
    }

    public class Camera : Behaviour {
    }

    public class AudioClip : Object {
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool loop, isPlaying;

        public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
            Engine.Say ("sound " + clip.name);
        }

        public void Play () {
            isPlaying = true;
            Engine.Say ("music " + clip.name + " plays");
        }

        public void Stop () {
            isPlaying = false;
            Engine.Say ("music stops");
        }
    }

    public class Sprite : Object {
    }

    public class Shader : Object {
    }

    public class Texture : Object {
        public int width = 1, height = 1;
    }

    public class Texture2D : Texture {
    }

    public class RenderTexture : Texture {
    }

    public class Material : Object {
        Dictionary<string, object> values = new Dictionary<string, object> ();
        public Shader shader;

        public Material (Shader shader) {
            this.shader = shader;
        }

        object Get (string key) {
            return values.TryGetValue (key, out object value) ? value : null;
        }

        public void SetFloat (string key, float value) { values[key] = value; }
        public void SetVector (string key, Vector4 value) { values[key] = value; }
        public void SetColor (string key, Color value) { values[key] = value; }
        public void SetTexture (string key, Texture value) { values[key] = value; }
        public float GetFloat (string key) { return (float)(Get (key) ?? 0f); }
        public Vector4 GetVector (string key) { return (Vector4)(Get (key) ?? new Vector4 ()); }
        public Color GetColor (string key) { return (Color)(Get (key) ?? new Color ()); }
        public Texture GetTexture (string key) { return (Texture)Get (key); }
    }

    public static class Graphics {
        public static Material lastMaterial;
        public static int lastPass;

        /// <summary>
        /// Records the material and pass but draws nothing; Unity copies the source through the
        /// material into the destination.
        /// </summary>
        public static void Blit (Texture source, RenderTexture destination, Material material = null, int pass = -1) {
            lastMaterial = material;
            lastPass = pass;
        }
    }

    public enum ColorSpace { Gamma, Linear }

    public static class QualitySettings {
        public static ColorSpace activeColorSpace = ColorSpace.Gamma;
    }

    public static class Resources {
        /// <summary>
        /// Looks only for a .png file under a Resources folder beside the program and returns a
        /// blank object named after it.
        /// </summary>
        public static T Load<T> (string path) where T : Object, new () {
            if (!File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png"))) {
                return null;
            }
            return new T { name = Path.GetFileName (path) };
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3 (float x, float y, float z) {
            this.x = x; this.y = y; this.z = z;
        }

        public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
        public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

        public static Vector3 operator - (Vector3 a, Vector3 b) {
            return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static implicit operator Vector4 (Vector3 v) {
            return new Vector4 (v.x, v.y, v.z, 0);
        }
    }

    public struct Vector4 {
        public float x, y, z, w;

        public Vector4 (float x, float y, float z, float w) {
            this.x = x; this.y = y; this.z = z; this.w = w;
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color (float r, float g, float b, float a = 1f) {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }
    }

    public enum KeyCode { Escape }

    public static class Input {
        public static bool GetKeyDown (KeyCode key) {
            return Engine.keysDown.Contains (key);
        }
    }

    public static class Time {
        /// <summary>
        /// deltaTime is fixed at 0.02 seconds, so one second takes 50 frames, while Unity measures
        /// each frame.
        /// </summary>
        public static float time, deltaTime = 0.02f;
    }

    public static class Debug {
        public static void Log (object message) {
            Engine.Say (message);
        }
    }

    public static class Random {
        static System.Random random = new System.Random ();

        public static int Range (int min, int max) {
            return random.Next (min, max);
        }
    }

    public enum SystemLanguage { English, Portuguese }

    public static class Application {
        public static string loadedLevelName;
        public static SystemLanguage systemLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "pt"
            ? SystemLanguage.Portuguese : SystemLanguage.English;

        /// <summary>
        /// Builds the new screen at once, within this call, while Unity completes a level load in
        /// the next frame.
        /// </summary>
        public static void LoadLevel (string name) {
            foreach (GameObject o in Engine.objects.Where (o => !o.kept)) {
                o.destroyed = true;
            }
            Engine.objects.RemoveAll (o => o.destroyed);
            Engine.invokes.RemoveAll (i => !Engine.objects.Contains (i.Item1.gameObject));
            loadedLevelName = name;
            Engine.scenes[name] ();
            Engine.Say ("screen " + name);
            Engine.Awake ();
        }

        public static void OpenURL (string url) {
            Engine.Say ("open " + url);
        }
    }

    public static class PlayerPrefs {
        /// <summary>
        /// Values live in memory only and are lost when the program ends, unlike Unity's saved
        /// PlayerPrefs.
        /// </summary>
        static Dictionary<string, int> ints = new Dictionary<string, int> ();

        public static int GetInt (string key, int defaultValue = 0) {
            return ints.TryGetValue (key, out int value) ? value : defaultValue;
        }

        public static void SetInt (string key, int value) {
            ints[key] = value;
        }

        public static void DeleteAll () {
            ints.Clear ();
        }
    }

    public class HelpURLAttribute : Attribute { public HelpURLAttribute (string url) { } }
    public class ExecuteInEditMode : Attribute { }
    public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute (string tooltip) { } }
    public class RangeAttribute : Attribute { public RangeAttribute (float min, float max) { } }
    public class ColorUsageAttribute : Attribute { public ColorUsageAttribute (bool showAlpha) { } }
}
