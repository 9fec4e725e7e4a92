// Stand-in for Unity: the engine types this game's scripts use, with only the members they call.
// Unity is not on these machines; Player.cs beside this file does the part of Unity's player
// that loads scenes, runs frames and feeds the pointer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public Transform transform = new Transform();
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        /// <summary>The object's T, added on first use as if it had been set up in the editor.</summary>
        public T GetComponent<T>() where T : Component
        {
            return (T)(components.Find(c => c is T) ?? AddComponent(typeof(T)));
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
        }

        public Component AddComponent(Type type)
        {
            Component component;
            Time.constructing = true;
            try
            {
                component = (Component)Activator.CreateInstance(type);
            }
            finally
            {
                Time.constructing = false;
            }
            component.gameObject = this;
            components.Add(component);
            // Unity gives an object a RectTransform once a UI component is on it.
            if (type.Namespace == "UnityEngine.UI" && !(transform is RectTransform))
                transform = new RectTransform();
            return component;
        }

        /// <summary>The loaded scene's object of that name, or null.</summary>
        public static GameObject Find(string name)
        {
            return Player.Objects.Find(o => o.name == name);
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public string name => gameObject.name;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return gameObject.GetComponents<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>The turn so far, kept as angles: this game turns its objects about one axis only.</summary>
        public Vector3 localEulerAngles;
        public Quaternion localRotation => Quaternion.Euler(localEulerAngles);

        public void Rotate(Vector3 eulers)
        {
            localEulerAngles = new Vector3(localEulerAngles.x + eulers.x, localEulerAngles.y + eulers.y,
                localEulerAngles.z + eulers.z);
        }
    }

    public class RectTransform : Transform
    {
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

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator /(Vector3 a, float d)
        {
            return new Vector3(a.x / d, a.y / d, a.z / d);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        /// <summary>The turn by z, then x, then y degrees, Unity's order for Euler angles.</summary>
        public static Quaternion Euler(Vector3 degrees)
        {
            double h = System.Math.PI / 360;
            double sx = System.Math.Sin(degrees.x * h), cx = System.Math.Cos(degrees.x * h);
            double sy = System.Math.Sin(degrees.y * h), cy = System.Math.Cos(degrees.y * h);
            double sz = System.Math.Sin(degrees.z * h), cz = System.Math.Cos(degrees.z * h);
            return new Quaternion((float)(sx * cy * cz + cx * sy * sz), (float)(cx * sy * cz - sx * cy * sz),
                (float)(cx * cy * sz - sx * sy * cz), (float)(cx * cy * cz + sx * sy * sz));
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
    }

    public class Canvas : Behaviour
    {
    }

    /// <summary>Keeps the flags the scripts set; no animation plays.</summary>
    public class Animator : Behaviour
    {
        public readonly SortedDictionary<string, bool> flags = new SortedDictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            flags[name] = value;
        }
    }

    /// <summary>Counts its plays; no sound plays.</summary>
    public class AudioSource : Behaviour
    {
        public int plays;

        public void Play()
        {
            plays++;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get; internal set; }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray();
        }
    }

    public class Collider : Component
    {
    }

    public struct Ray
    {
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>Hits the collider the host put the pointer over; over the background it misses.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            if (Input.over == null)
                return false;
            hitInfo.collider = Player.Object(Input.over).GetComponent<Collider>();
            return true;
        }
    }

    public static class Input
    {
        internal static string over;
        internal static bool pressed, released;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && pressed;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && released;
        }
    }

    public static class Time
    {
        internal static bool constructing;

        /// <summary>Refused while a component is made, as Unity refuses it in a field initializer.</summary>
        public static float deltaTime => constructing
            ? throw new InvalidOperationException("Time.deltaTime can't be read while a component is made; read it in Start")
            : 1 / 60f;
    }

    public static class Mathf
    {
        public static float Max(float a, float b)
        {
            return System.Math.Max(a, b);
        }

        public static float Min(float a, float b)
        {
            return System.Math.Min(a, b);
        }

        public static float Pow(float f, float p)
        {
            return (float)System.Math.Pow(f, p);
        }

        public static int CeilToInt(float f)
        {
            return (int)System.Math.Ceiling(f);
        }
    }

    public static class Application
    {
        internal static int? next;

        public static int loadedLevel { get; internal set; }

        /// <summary>Loads the scene when the frame, or the load, that asked for it ends.</summary>
        public static void LoadLevel(int index)
        {
            next = index;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
