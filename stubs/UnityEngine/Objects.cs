// Stand-in for the Unity engine (UnityEngine): objects, components and Unity's call order (Awake and
// OnEnable on activation, Start before the first Update, coroutines after Update), with only the
// members that the scripts and the other stand-ins call. No rendering, physics, scenes on disk or editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Unity also accepts a GameObject here; this stub casts to Component, so passing a
        /// GameObject throws.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((Component)target).gameObject.kept = true;

        public override string ToString() => name + " (" + GetType().FullName + ")";
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            scene.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = Add(new T());
            if (activeInHierarchy && component is MonoBehaviour behaviour) behaviour.Wake();
            return component;
        }

        T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Switching off calls no OnDisable here, unlike Unity, which calls it on deactivation.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!wasActive && activeInHierarchy) Activate();
        }

        void Activate()
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Wake();
            for (int i = 0; i < transform.childCount; i++)
            {
                if (transform.GetChild(i).gameObject.activeSelf) transform.GetChild(i).gameObject.Activate();
            }
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// An undefined tag gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        /// <summary>Calls the method of that name, public or not, on every component of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // Unity logs an error when no script has the method; this stub stays silent, and it
            // also calls plain components, not only scripts.
            foreach (var component in components.ToList())
            {
                component.GetType().GetMethod(methodName, EngineHost.Flags)?.Invoke(component, new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Changing enabled calls neither OnEnable nor OnDisable here, unlike Unity.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        bool awake, started;

        internal void Call(string method) => GetType().GetMethod(method, EngineHost.Flags, Type.EmptyTypes)?.Invoke(this, null);

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
            if (enabled) Call("OnEnable");
        }

        internal void StartOnce()
        {
            if (started) return;
            started = true;
            Call("Start");
        }

        public void StartCoroutine(string methodName)
        {
            var routine = new Coroutine { owner = this, name = methodName, body = (IEnumerator)GetType().GetMethod(methodName, EngineHost.Flags).Invoke(this, null) };
            EngineHost.routines.Add(routine);
            routine.Step();
        }

        public void StopCoroutine(string methodName) => EngineHost.routines.RemoveAll(r => r.owner == this && r.name == methodName);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator body;
        internal float resumeAt;

        internal void Step()
        {
            if (body.MoveNext()) resumeAt = Time.time + ((body.Current as WaitForSeconds)?.seconds ?? 0);
            else EngineHost.routines.Remove(this);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 eulerAngles;

        public Vector3 localPosition { get; set; }

        /// <summary>Read back within 0 to 360, as Unity gives them.</summary>
        public Vector3 localEulerAngles
        {
            get => new Vector3(Wrap(eulerAngles.x), Wrap(eulerAngles.y), Wrap(eulerAngles.z));
            set => eulerAngles = value;
        }

        static float Wrap(float angle) => (angle % 360 + 360) % 360;

        /// <summary>World position; parents only offset their children (no rotation or scale here).</summary>
        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Keeps the world position, as Unity does.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }
}
