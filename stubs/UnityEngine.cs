// A stand-in for the Unity engine, which no registry serves and which cannot run here.
// It holds just the members that the scripts in src/ and the example call: components that can be
// switched on and off, a Slider that clamps its value as Unity's does, an Animator that keeps what
// was played and set on it, the input of one frame, and the frame loop that calls the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class GameObject
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string name;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public static GameObject Find(string name) => all.FirstOrDefault(o => o.name == name);

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal IEnumerable<Component> Components => components;
    }

    public class Animator : Behaviour
    {
        public string played;
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void Play(string stateName) => played = stateName;
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class AudioSource : Behaviour { }

    public class SpriteRenderer : Behaviour { }

    public enum KeyCode { Escape = 27, Space = 32 }

    public static class Input
    {
        internal static KeyCode[] keysDown = { };
        internal static bool mouseDown;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static bool quitCalled { get; internal set; }
        public static void Quit() => quitCalled = true;
    }

    /// <summary>The engine's part of the host: an empty scene, and the frame loop.</summary>
    public static class Engine
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static void Reset()
        {
            GameObject.all.Clear();
            Application.quitCalled = false;
        }

        /// <summary>One frame: every enabled script gets its Start once, before its first Update, then
        /// Update. The keys and the left mouse button given are down in this frame only.</summary>
        public static void Frame(float deltaTime, bool mouseDown, params KeyCode[] keysDown)
        {
            Time.deltaTime = deltaTime;
            Input.mouseDown = mouseDown;
            Input.keysDown = keysDown;
            var scripts = GameObject.all.SelectMany(o => o.Components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in scripts.Where(s => s.enabled))
                Call(script, "Update");
            Input.mouseDown = false;
            Input.keysDown = new KeyCode[0];
        }

        static void Call(MonoBehaviour script, string method) =>
            script.GetType().GetMethod(method, flags)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour { }

    public class Text : Behaviour { }

    public class Slider : Behaviour
    {
        float current;
        public float minValue = 0f;
        public float maxValue = 1f;

        public float value
        {
            get => current;
            set => current = Math.Clamp(value, minValue, maxValue);
        }
    }
}
