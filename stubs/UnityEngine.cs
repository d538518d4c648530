// Stand-in for the Unity engine (UnityEngine): no rendering and no physics, only the members that
// the game's scripts call, kept to Unity's rules, and Engine, the host's side that runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // a prefab here is a plain GameObject: its clone takes its name, tag and state
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var prefab = (GameObject)original;
            var clone = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
            clone.SetActive(prefab.activeSelf);
            clone.transform.position = position;
            clone.transform.eulerAngles = rotation.euler;
            return clone;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0); }

        // the object ends at the close of the frame in which t has passed
        public static void Destroy(Object obj, float t) { Engine.destroys.Add((Engine.time + t, obj)); }

        // components of active objects, enabled or not
        public static Object FindObjectOfType(Type type)
        {
            return Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public void SetActive(bool value) { active = value; }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // calls the method of that name, public or not, on every component
        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components.ToList()) Engine.Call(component, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool started;
        bool on = true;

        // turned back on after its first frame, it hears OnEnable again
        public bool enabled
        {
            get { return on; }
            set { bool was = on; on = value; if (value && !was && started) Engine.Call(this, "OnEnable"); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Engine.invokes.Add((Engine.time + time, this, methodName)); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public void Rotate(float xAngle, float yAngle, float zAngle) { eulerAngles += new Vector3(xAngle, yAngle, zAngle); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Quaternion
    {
        internal Vector3 euler; // a rotation is kept as the angles it was made from
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { euler = euler }; }
    }

    public class Texture : Object { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool isKinematic;
        public bool useGravity = true;
    }

    public class NavMeshAgent : Behaviour { public float speed; }
    public class Collider : Component { }
    public class BoxCollider : Collider { }
    public class AudioSource : Behaviour { }

    // kept in memory; a missing key reads 0
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { int value; ints.TryGetValue(key, out value); return value; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }
        public static void LoadLevel(int index) { LoadLevel(Engine.levels[index]); }

        // the old scene's objects end with it, and the host builds the new one
        public static void LoadLevel(string name)
        {
            foreach (var obj in Engine.objects.ToList()) Engine.End(obj);
            Engine.invokes.Clear();
            Engine.destroys.Clear();
            loadedLevelName = name;
            Engine.build(name);
        }
    }

    public static class Input
    {
        internal static HashSet<string> pressed = new HashSet<string>();
        public static bool GetButtonDown(string buttonName) { return pressed.Contains(buttonName); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get { return Engine.frameTime * timeScale; } }
    }

    public static class AudioListener { public static bool pause; }

    public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

    public static class Random
    {
        static System.Random random = new System.Random();

        // a point picked evenly inside the sphere of radius 1
        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 point;
                do point = new Vector3(Next(), Next(), Next()); while (point.magnitude > 1);
                return point;
            }
        }

        static float Next() { return (float)(random.NextDouble() * 2 - 1); }
    }

    // The host's side: the scene's objects, the frame loop and the levels in build order. The
    // example program and the tests drive it; the game's scripts never call it.
    public static class Engine
    {
        public const float frameTime = 1f / 60;
        public static string[] levels;
        public static Action<string> build; // builds the named level's objects
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(double at, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();
        internal static List<(double at, Object target)> destroys = new List<(double, Object)>();
        internal static double time; // scaled time, in which Invoke and Destroy count

        // Input.GetButtonDown answers true for the next frame
        public static void Press(string buttonName) { Input.pressed.Add(buttonName); }

        // Each enabled behaviour on an active object gets Start once, then Update; then time moves
        // on and the Invokes and Destroys that are due run.
        public static void Frame()
        {
            foreach (var behaviour in objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
            {
                if (behaviour.destroyed || !behaviour.enabled || !behaviour.gameObject.activeSelf) continue;
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "OnEnable");
                    Call(behaviour, "Start");
                }
                Call(behaviour, "Update");
            }
            Input.pressed.Clear();
            time += Time.deltaTime;
            foreach (var due in invokes.Where(i => i.at <= time + 1e-6).ToList())
            {
                invokes.Remove(due);
                if (!due.target.destroyed) Call(due.target, due.method);
            }
            foreach (var due in destroys.Where(d => d.at <= time + 1e-6).ToList())
            {
                destroys.Remove(due);
                End(due.target);
            }
        }

        internal static void End(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                objects.Remove(gameObject);
                gameObject.components.ForEach(c => c.destroyed = true);
            }
            else if (obj is Component component) component.gameObject.components.Remove(component);
        }

        // Unity finds its messages by name, private or public
        internal static void Call(object target, string method, params object[] args)
        {
            var found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found != null) found.Invoke(target, args);
        }
    }
}
