// Stand-in for the Unity engine: objects, components and the messages sent to them.
// Written from what the game's scripts call, with only those members.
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

        internal virtual bool Alive => !destroyed;
        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && obj.Alive;
        public static bool operator ==(Object a, Object b) => a ? (bool)b && ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original, null, Quaternion.identity);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Engine.Clone(original, position, rotation);
        public static void Destroy(Object obj) => Destroy(obj, 0);
        /// <summary>
        /// Any object other than a GameObject fails the cast and throws here, unlike Unity, where
        /// destroying a component removes just that component.
        /// </summary>
        public static void Destroy(Object obj, float t) => Engine.destroyAt.Add(((GameObject)obj, Engine.time + t));
        public static void DestroyImmediate(Object obj) => Engine.Remove((GameObject)obj);
        public static Object FindObjectOfType(Type type) => Engine.Find(type).FirstOrDefault();
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Find(typeof(T)).Cast<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool join)
        {
            this.name = name;
            transform = Attach(new Transform());
            if (join) Engine.Join(this, false);
        }

        public T AddComponent<T>() where T : Component, new() => Attach(new T());
        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (inScene && component is MonoBehaviour behaviour) Engine.pending.Add(behaviour);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public bool CompareTag(string other) => tag == other;
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (!value) Engine.LeaveContacts(this);
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (value) behaviour.Enable(); else behaviour.Disable();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal override bool Alive => gameObject.Alive;
        public bool CompareTag(string other) => gameObject.CompareTag(other);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 up => rotation * Vector3.up;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool joined, awoken, live, started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
        public void StopAllCoroutines() => Engine.StopRoutines(this);

        internal void Enable()
        {
            if (!joined || !gameObject.activeInHierarchy) return;
            if (!awoken) { awoken = true; Send("Awake"); }
            live = true;
            Send("OnEnable");
        }
        internal void Disable()
        {
            if (live) { live = false; Send("OnDisable"); }
            StopAllCoroutines();
        }
        internal void Send(string message, params object[] args)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
    }

    public class SerializeField : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}
