// Stand-in for the Unity engine (the host program, not rebuilt): objects, components, messages
// and the frame loop, with only the members that src/, stubs/ and the host's part call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool Gone => false;

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool noA = a is null || a.Gone, noB = b is null || b.Gone;
            return noA || noB ? noA && noB : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        // Clones the object, its children and its components, placed at position and active.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = Copy(original, position - original.transform.position);
            clone.transform.rotation = rotation;
            clone.active = true;
            Engine.Wake();
            return clone;
        }

        static GameObject Copy(GameObject original, Vector3 shift)
        {
            // MemberwiseClone copies field values, so a cloned component still refers to the
            // original's objects, unlike Unity, which points references inside the copied
            // hierarchy at the copies.
            GameObject clone = (GameObject)original.MemberwiseClone();
            clone.components = new List<Component>();
            Engine.objects.Add(clone);
            foreach (Component component in original.components)
            {
                Component copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
                if (copy is MonoBehaviour behaviour)
                    behaviour.awoken = behaviour.started = false;
                if (copy is Transform transform)
                {
                    clone.transform = transform;
                    transform.parentTransform = null;
                    transform.children = new List<Transform>();
                    transform.position += shift;
                }
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, shift).transform.parent = clone.transform;
            return clone;
        }

        public static void Destroy(GameObject obj, float t = 0f)
        {
            // With no delay the object is removed at once, unlike Unity, which destroys it at the
            // end of the frame.
            if (t > 0f)
                Engine.Run(obj, DestroyLater(obj, t));
            else if (!obj.Gone)
            {
                foreach (Transform child in obj.transform.children.ToList())
                    Destroy(child.gameObject);
                obj.destroyed = true;
                obj.transform.parent = null;
                Engine.objects.Remove(obj);
            }
        }

        static IEnumerator DestroyLater(GameObject obj, float t)
        {
            yield return new WaitForSeconds(t);
            Destroy(obj);
        }

        public static T FindObjectOfType<T>() where T : Component => Engine.Live<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Component => Engine.Live<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool active = true, destroyed;
        internal List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal override bool Gone => destroyed;
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes, unlike Unity, which runs Awake when an object is first activated;
        /// here Awake waits for the next Wake.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (!SceneManager.loading)
                Engine.Wake();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal override bool Gone => gameObject.Gone;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal object Call(string methodName, params object[] args) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);

        // Messages reach enabled behaviours on active objects only.
        internal void Message(string methodName, params object[] args)
        {
            if (enabled && gameObject.activeInHierarchy)
                Call(methodName, args);
        }

        public void StartCoroutine(string methodName) => Engine.Run(this, (IEnumerator)Call(methodName));

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Run(this, Repeat(methodName, time, repeatRate));

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Call(methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // Positions are world positions: a child keeps its own and does not follow its parent.
    public class Transform : Component
    {
        public Vector3 position, localEulerAngles;
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Quaternion rotation { get => new Quaternion { euler = localEulerAngles }; set => localEulerAngles = value.euler; }

        public Vector3 forward
        {
            get
            {
                float pitch = localEulerAngles.x * Mathf.Deg2Rad, yaw = localEulerAngles.y * Mathf.Deg2Rad;
                return new Vector3(System.MathF.Cos(pitch) * System.MathF.Sin(yaw), -System.MathF.Sin(pitch), System.MathF.Cos(pitch) * System.MathF.Cos(yaw));
            }
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    // The host's loop: each call of Frame plays one frame.
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static List<(Object owner, IEnumerator routine, float at)> routines = new List<(Object, IEnumerator, float)>();

        internal static IEnumerable<T> Live<T>() => objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>().ToList());

        /// <summary>
        /// Awake goes only to enabled behaviours, unlike Unity, which also calls it on a disabled
        /// script once its object is active.
        /// </summary>
        internal static void Wake()
        {
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
                if (!behaviour.awoken && behaviour.enabled)
                {
                    behaviour.awoken = true;
                    behaviour.Message("Awake");
                }
        }

        internal static void Run(Object owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
        }

        static void Send(string methodName)
        {
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
                if (behaviour.started)
                    behaviour.Message(methodName);
        }

        public static void Frame(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.NextFrame();
            GUI.shown.Clear();
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
                if (!behaviour.started && behaviour.enabled)
                {
                    behaviour.started = true;
                    behaviour.Message("Start");
                }
            Physics.Step(deltaTime);
            Send("Update");
            foreach (var due in routines.ToList())
                if (due.at <= Time.time)
                {
                    routines.Remove(due);
                    // A routine stops only when its owner is destroyed, unlike Unity, which also
                    // stops coroutines when the object is deactivated.
                    if (due.owner != null)
                        Run(due.owner, due.routine);
                }
            Send("LateUpdate");
            Send("OnGUI");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Unity's build settings: the host fills in a builder for each scene index.
        public static System.Action[] buildList;
        internal static bool loading;

        /// <summary>
        /// The new scene is built during this call, unlike Unity, where a scene loaded this way is
        /// ready only in the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject obj in Engine.objects.ToList())
                Object.Destroy(obj);
            loading = true;
            buildList[sceneBuildIndex]();
            loading = false;
            Engine.Wake();
        }
    }
}
