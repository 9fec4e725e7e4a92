// Stand-in for Unity: the part of Unity's player that loads scenes, runs frames and takes the
// pointer. The host registers the scenes and their starting values, and moves the pointer.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>Scene index to the scripts it holds; an index with none loads an empty scene.</summary>
        public static IDictionary<int, Type[]> Scenes = new Dictionary<int, Type[]>();
        /// <summary>Starting texts of the scenes' Text objects, by name; the others start empty.</summary>
        public static IDictionary<string, string> StartTexts = new Dictionary<string, string>();
        /// <summary>Names of objects that start hidden; every Canvas does.</summary>
        public static ISet<string> StartHidden = new HashSet<string>();
        public static event Action<int> Loaded;
        /// <summary>The loaded scene's named objects, in the order they were made.</summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly List<MonoBehaviour> Scripts = new List<MonoBehaviour>();
        static bool onBackground;

        /// <summary>Ends the old scene, makes the new one, starts its scripts and runs its first frame.</summary>
        public static void Load(int index)
        {
            Objects.Clear();
            Scripts.Clear();
            onBackground = false;
            Application.loadedLevel = index;
            Camera.main = (Camera)new GameObject("Main Camera").AddComponent(typeof(Camera));
            Scenes.TryGetValue(index, out var types);
            foreach (var type in types ?? Type.EmptyTypes)
                Scripts.Add((MonoBehaviour)new GameObject(type.Name).AddComponent(type));
            foreach (var script in Scripts)
                foreach (var field in script.GetType().GetFields())
                    if (field.FieldType == typeof(GameObject) || field.FieldType.IsSubclassOf(typeof(Component)))
                        field.SetValue(script, Fill(field.Name, field.FieldType));
            Loaded?.Invoke(index);
            foreach (var script in Scripts)
                Call(script, "Start");
            Frame();
        }

        /// <summary>The scene's object of that name, made on first use.</summary>
        internal static GameObject Object(string name)
        {
            var gameObject = GameObject.Find(name);
            if (gameObject == null)
                Objects.Add(gameObject = new GameObject(name));
            return gameObject;
        }

        static object Fill(string name, Type type)
        {
            var gameObject = Object(name);
            if (type == typeof(GameObject))
                return gameObject;
            var component = Array.Find(gameObject.GetComponents<Component>(), type.IsInstanceOfType);
            if (component != null)
                return component;
            component = gameObject.AddComponent(type);
            if (component is Behaviour behaviour)
                behaviour.enabled = !(component is Canvas) && !StartHidden.Contains(name);
            if (component is UI.Text text && StartTexts.TryGetValue(name, out var start))
                text.text = start;
            return component;
        }

        /// <summary>One frame: each script's Update, then the load one of them asked for.</summary>
        public static void Frame()
        {
            foreach (var script in Scripts.ToArray())
                Call(script, "Update");
            Input.pressed = Input.released = false;
            if (Application.next is int index)
            {
                Application.next = null;
                Load(index);
            }
        }

        static void Call(MonoBehaviour script, string method)
        {
            try
            {
                script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        /// <summary>Puts the pointer over the named collider, or over the background when it is null.</summary>
        public static void Point(string collider)
        {
            var entering = collider == null && !onBackground;
            Input.over = collider;
            onBackground = collider == null;
            if (entering)
                foreach (var script in Scripts.ToArray())
                    (script as IPointerEnterHandler)?.OnPointerEnter(new PointerEventData());
        }

        public static void Move(float dx, float dy)
        {
            var position = Input.mousePosition;
            Input.mousePosition = new Vector3(position.x + dx, position.y + dy, position.z);
        }

        /// <summary>Seen by GetMouseButtonDown(0) in the next frame only.</summary>
        public static void Press()
        {
            Input.pressed = true;
        }

        /// <summary>Seen by GetMouseButtonUp(0) in the next frame only.</summary>
        public static void Release()
        {
            Input.released = true;
        }
    }
}
