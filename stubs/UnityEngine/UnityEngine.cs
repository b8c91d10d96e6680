// Stand-in for Unity: the UnityEngine types that the scripts call, with no physics, drawing or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", x, y);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        // A running copy of original: its components with their fields, at position.
        public static GameObject Instantiate(GameObject original, Vector2 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, position = position };
            foreach (var component in original.components)
            {
                // Fields are copied as they stand, so references keep pointing at the original's
                // objects. Unity instead re-points references inside the copied object to the
                // copy.
                copy.components.Add(component.CopyTo(copy));
            }
            return copy;
        }

        // The object goes at the end of the frame, with its pending Invokes and coroutines.
        public static void Destroy(GameObject obj) => obj.destroyed = true;
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Vector2 position;
        public readonly List<Component> components = new List<Component>();
        internal bool started, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => StartCoroutine(CallLater(methodName, time));

        IEnumerator CallLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Host.Call(this, methodName, null);
        }

        // Runs to the first yield; the host resumes it when its WaitForSeconds is over.
        public void StartCoroutine(IEnumerator routine) => Host.Resume(this, routine);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Velocity is only stored and never moves the position, unlike Unity, where physics moves
        /// the body.
        /// </summary>
        public Vector2 velocity;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, whereas in Unity it turns false when a non-looping clip
        /// ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Canvas : Behaviour { }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Input
    {
        internal static bool mouseDown;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// The upper bound b is never returned here, unlike Unity's float Range, which includes it.
        /// </summary>
        public static float Range(float a, float b) => a + (float)random.NextDouble() * (b - a);
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }
}
