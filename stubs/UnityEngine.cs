// A plain stand-in for the Unity engine, which no registry serves: only the members that the scripts,
// the example host and the tests call. Real maths; no renderer, no physics step, no scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => this * (1f / magnitude);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Vector2
    {
        public static Vector2 zero => new Vector2();
    }

    // The stand-in keeps a rotation as its Euler angles.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public static class Mathf
    {
        public const float PI = MathF.PI;
        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
        public static float Pow(float f, float p) => MathF.Pow(f, p);
        public static float PingPong(float t, float length)
        {
            t -= MathF.Floor(t / (length * 2)) * length * 2;
            return length - Math.Abs(t - length);
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public class Object
    {
        bool destroyed;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            (obj as GameObject)?.SendMessage("OnDisable");
        }

        // Copies the object with its components; a field that points at one of the original's
        // components points at the copy's. The copy gets OnEnable and Start, as before its first frame.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in original.components)
            {
                copy.components.Add((Component)component.MemberwiseClone());
            }
            foreach (Component component in copy.components)
            {
                component.gameObject = copy;
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    int index = original.components.IndexOf(field.GetValue(component) as Component);
                    if (index >= 0)
                        field.SetValue(component, copy.components[index]);
                }
            }
            copy.SendMessage("OnEnable");
            copy.SendMessage("Start");
            return copy;
        }
    }

    public class GameObject : Object
    {
        static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag;
        public Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;

        public GameObject() { all.Add(this); }

        // The newest live object with that tag.
        public static GameObject FindWithTag(string tag) => all.FindLast(g => g.tag == tag && g != null);

        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        // The stand-in has no children, so this looks at the object itself, as the engine does first.
        public T GetComponentInChildren<T>() => GetComponent<T>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the method of that name, private ones too, on each script of the object.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform
    {
        public Vector3 position, eulerAngles;
        public Quaternion rotation
        {
            get => new Quaternion { eulerAngles = eulerAngles };
            set => eulerAngles = value.eulerAngles;
        }
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;
        public Vector3 position => transform.position;

        public void AddForce(Vector3 force) { velocity += force * (Time.fixedDeltaTime / mass); }
        public void AddForce(float x, float y, float z, ForceMode mode) { velocity += new Vector3(x, y, z) * (1f / mass); }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class Material { }
    public class Texture2D { }
    public class AudioClip { }
    public class AudioSource { }
    public enum CursorMode { Auto }

    // Plain values that the host sets and the scripts read or write.
    public static class Time
    {
        public static float time, deltaTime, fixedDeltaTime = 0.02f, timeScale = 1f;
    }

    // Keys ("escape", "mouse 0") that the host holds down, and those it lets go of this frame.
    public static class Input
    {
        public static readonly HashSet<string> held = new HashSet<string>(), released = new HashSet<string>();
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetMouseButton(int button) => held.Contains("mouse " + button);
        public static bool GetMouseButtonUp(int button) => released.Contains("mouse " + button);
    }

    public static class Application
    {
        public static bool hasQuit;
        public static void Quit() { hasQuit = true; }
    }

    public static class Cursor
    {
        public static Texture2D texture;
        public static void SetCursor(Texture2D cursor, Vector2 hotspot, CursorMode mode) { texture = cursor; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    // Records the active scene; nothing is loaded. A scene named alone has no known build index.
    public static class SceneManager
    {
        static Scene active;
        public static void LoadScene(int sceneBuildIndex) { active = new Scene { buildIndex = sceneBuildIndex }; }
        public static void LoadScene(string sceneName) { active = new Scene { buildIndex = -1, name = sceneName }; }
        public static Scene GetActiveScene() => active;
    }
}

namespace UnityEngine.Rendering { }
