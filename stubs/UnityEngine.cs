// Stand-in for the Unity engine: only the members that the game's scripts call, plus the frame loop
// (Engine) that a host drives in the engine's place. Nothing is rendered; AudioSource prints what
// the speaker would do.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    /// <summary>The engine's part: objects, the frame loop, keys and messages.</summary>
    public static class Engine {

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static readonly HashSet<Object> doomed = new HashSet<Object>();

        /// <summary>Empties the scene and the engine's state, for a new scene.</summary>
        public static void Reset() {
            objects.Clear();
            behaviours.Clear();
            keysDown.Clear();
            keysPressed.Clear();
            doomed.Clear();
            Cursor.visible = true;
        }

        /// <summary>The key counts for Input.GetKeyDown during the next frame only.</summary>
        public static void Press(KeyCode key) {
            keysPressed.Add(key);
        }

        /// <summary>One frame: Start for each enabled behaviour not yet started, then Update for
        /// each enabled one, then the frame's Destroy calls take effect.</summary>
        public static void Frame(float deltaTime) {
            Time.deltaTime = deltaTime;
            keysDown.UnionWith(keysPressed);
            keysPressed.Clear();

            // By index, so that a behaviour added during a Start is started in this frame too.
            for (int i = 0; i < behaviours.Count; i++) {
                if (behaviours[i].enabled && !behaviours[i].started) {
                    behaviours[i].started = true;
                    Send(behaviours[i], "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray()) {
                if (behaviour.enabled && behaviour.started)
                    Send(behaviour, "Update");
            }

            foreach (Component component in doomed.OfType<Component>())
                component.gameObject.components.Remove(component);
            objects.RemoveAll(o => IsDoomed(o.transform));
            behaviours.RemoveAll(b => IsDoomed(b.transform) || doomed.Contains(b));
            doomed.Clear();
            keysDown.Clear();
        }

        internal static void Destroy(Object obj) {
            doomed.Add(obj);
        }

        // A destroyed object takes its children with it.
        static bool IsDoomed(Transform transform) {
            for (; transform != null; transform = transform.parent) {
                if (doomed.Contains(transform.gameObject))
                    return true;
            }
            return false;
        }

        // Messages reach private methods by name, as the engine sends them.
        internal static void Send(MonoBehaviour behaviour, string methodName, params object[] args) {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            behaviour.GetType().GetMethod(methodName, flags)?.Invoke(behaviour, args);
        }
    }

    public class Object {

        public virtual string name { get; set; }

        public static void Destroy(Object obj) {
            Engine.Destroy(obj);
        }
    }

    public class GameObject : Object {

        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public static GameObject Find(string name) {
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                Engine.behaviours.Add(behaviour);
            return component;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the method named methodName on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value) {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                Engine.Send(behaviour, methodName, value);
        }
    }

    public class Component : Object {

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component {

        public Vector3 position { get; set; }

        public Transform parent { get; set; }
    }

    public class Behaviour : Component {

        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour {

        internal bool started;
    }

    public struct Vector3 {

        public float x;
        public float y;
        public float z;
    }

    public struct Color32 {

        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Time {

        public static float deltaTime { get; internal set; }
    }

    public static class Debug {

        public static void Log(object message) {
            System.Console.WriteLine(message);
        }
    }

    public static class Cursor {

        public static bool visible { get; set; } = true;
    }

    public enum KeyCode { Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, X }

    public static class Input {

        public static bool GetKeyDown(KeyCode key) {
            return Engine.keysDown.Contains(key);
        }
    }

    public static class Random {

        static System.Random generator = new System.Random();

        public static void InitState(int seed) {
            generator = new System.Random(seed);
        }

        /// <summary>min inclusive, max exclusive.</summary>
        public static int Range(int min, int max) {
            return generator.Next(min, max);
        }
    }

    // Blank assets: a name only.
    public class Material : Object {

        public Material(string name) {
            this.name = name;
        }
    }

    public class Sprite : Object {

        public Sprite(string name) {
            this.name = name;
        }
    }

    public class AudioClip : Object {

        public AudioClip(string name) {
            this.name = name;
        }
    }

    public class Renderer : Component {

        public bool enabled { get; set; } = true;

        public Material sharedMaterial { get; set; }
    }

    public class Collider : Component {
    }

    /// <summary>The speaker's stand-in: prints what it would do.</summary>
    public class AudioSource : Behaviour {

        public AudioClip clip { get; set; }

        public void Play() {
            if (clip != null)
                System.Console.WriteLine(name + " plays " + clip.name);
        }

        public void Stop() {
            System.Console.WriteLine(name + " stops");
        }
    }
}
