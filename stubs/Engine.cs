// Stand-in for the Unity engine, not the engine: objects, components, the transform hierarchy,
// the frame (Awake, Start, Update, Invoke, coroutines) and scenes the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as the engine's objects do.
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        /// <summary>Copies the original's GameObject, its components and children, under parent.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            // The copies are shallow clones: fields that point to other objects in the hierarchy
            // still point to the originals, whereas Unity remaps such references to the new
            // copies.
            Copy(original as GameObject ?? ((Component)(Object)original).gameObject, parent, copies);
            return (T)copies[original];
        }

        static void Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = (GameObject)source.MemberwiseClone();
            copies[source] = copy;
            copy.components = source.components.Select(c => {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                return (Component)(copies[c] = k);
            }).ToList();
            copy.transform.children = new List<Transform>();
            copy.transform.parent = parent;
            Engine.objects.Add(copy);
            foreach (Transform child in source.transform) Copy(child.gameObject, copy.transform, copies);
        }

        public static void Destroy(Object obj)
        {
            // The object is destroyed at once here; Unity delays actual destruction until after
            // the current Update loop.
            obj.destroyed = true;
            if (obj is Component c) c.gameObject.components.Remove(c);
            if (obj is GameObject go) {
                Engine.objects.Remove(go);
                go.components.ForEach(k => k.destroyed = true);
                go.transform.parent = null;
                foreach (Transform child in go.transform) Destroy(child.gameObject);
            }
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            // Every object gets a RectTransform here, whereas Unity gives a plain GameObject a
            // Transform.
            AddComponent<RectTransform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
        public void Invoke(string methodName, float time) => Engine.Later(this, time, () => Engine.Call(this, methodName));
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;

        public Transform parent {
            get { return _parent; }
            set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
        }

        public Vector3 position {
            // World position is only the sum of local positions here, while Unity also applies the
            // parents' rotation and scale.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    /// <summary>Every object's transform; its size, centred on its position, is what hit tests use.</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector3 screenPoint) =>
            Math.Abs(screenPoint.x - rect.position.x) <= rect.sizeDelta.x / 2
            && Math.Abs(screenPoint.y - rect.position.y) <= rect.sizeDelta.y / 2;
    }

    /// <summary>The host's side of the stand-in: its clock, the frame and the scenes it registers.</summary>
    public static class Engine
    {
        static float time;
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(float due, MonoBehaviour owner, Action run)> waiting = new List<(float, MonoBehaviour, Action)>();

        static List<MonoBehaviour> Active() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

        public static void Frame(float deltaTime)
        {
            time += deltaTime;
            var fresh = Active().Where(started.Add).ToList();
            fresh.ForEach(b => Call(b, "Awake"));
            fresh.ForEach(b => Call(b, "Start"));
            Active().ForEach(b => Call(b, "Update"));
            foreach (var w in waiting.Where(w => w.due <= time).ToList()) {
                waiting.Remove(w);
                if (!w.owner.destroyed) w.run();
            }
        }

        internal static void Load(int sceneBuildIndex)
        {
            objects.ToList().ForEach(Object.Destroy);
            started.Clear();
            waiting.Clear();
            scenes[sceneBuildIndex]();
        }

        internal static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, null);

        internal static void Later(MonoBehaviour owner, float delay, Action run) => waiting.Add((time + delay, owner, run));

        // Runs to the next yield; a WaitForSeconds resumes it once that much of the clock has passed.
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                Later(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => Step(owner, routine));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene is replaced at once here, while Unity finishes a LoadScene call in the next
        /// frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
    }
}
