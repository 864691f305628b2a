// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform), written from the game's calls; not Unity. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 660, 661
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Gone(Object o) { return (object)o == null || o.destroyed; }
        public static implicit operator bool(Object o) { return !Gone(o); }
        public static bool operator ==(Object a, Object b) { return Gone(a) ? Gone(b) : (object)a == (object)b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        // Takes effect at the end of the frame in which Time.time reaches now + t.
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (obj) Host.doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            // Only this object's own components are copied, field by field, so children are not
            // cloned and reference fields still point at the original's objects, unlike Unity,
            // which clones the whole hierarchy and remaps references inside it.
            foreach (Component c in source.components.Skip(1)) {
                Component copy = (Component)c.MemberwiseClone();
                copy.gameObject = clone;
                if (copy is MonoBehaviour) ((MonoBehaviour)copy).awoken = ((MonoBehaviour)copy).started = false;
                clone.components.Add(copy);
            }
            Host.Wake(clone);
            return original is GameObject ? clone : (Object)clone.components[source.components.IndexOf((Component)original)];
        }

        public static Object FindObjectOfType(Type type)
        {
            return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; internal set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        // As Unity's serializer gives a component loaded from a scene: see Host.Serialize.
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            Host.Serialize(c, 0);
            components.Add(c);
            Host.Wake(this);
            return c;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
        public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return Family().SelectMany(o => o.components.OfType<T>()).ToArray(); }

        // This object and every descendant, depth first.
        internal IEnumerable<GameObject> Family()
        {
            return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Family()));
        }

        public void SetActive(bool value) { activeSelf = value; Host.Wake(this); }
        public void SetActiveRecursively(bool value) { foreach (GameObject o in Family().ToList()) o.SetActive(value); }

        public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }
        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray(); }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Receive(methodName, value) && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName)
        {
            if (!Family().ToList().Aggregate(false, (received, o) => o.Receive(methodName, null) | received)) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
        bool Receive(string methodName, object value)
        {
            return components.OfType<MonoBehaviour>().ToList().Aggregate(false, (received, b) => Host.Call(b, methodName, value) | received);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Animation animation { get { return gameObject.animation; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        /// <summary>
        /// Setting this only stores the flag, while Unity also calls OnEnable or OnDisable when the
        /// value changes.
        /// </summary>
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }
    }

    // Positions are world positions; a parent only makes the hierarchy.
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Quaternion worldRotation = Quaternion.identity;
        public Vector3 position { get; set; }
        public Quaternion rotation { get { return worldRotation; } set { worldRotation = value; } }
        /// <summary>
        /// The same value as rotation here, whereas Unity's localRotation is relative to the
        /// parent.
        /// </summary>
        public Quaternion localRotation { get { return worldRotation; } set { worldRotation = value; } }
        public Vector3 forward { get { return worldRotation * Vector3.forward; } }
        public Vector3 right { get { return worldRotation * new Vector3(1, 0, 0); } }
        public Vector3 TransformDirection(Vector3 direction) { return worldRotation * direction; }
        public Transform parent
        {
            get { return parentTransform; }
            set {
                if ((object)parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if ((object)value != null) value.children.Add(this);
            }
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public class HideInInspector : Attribute { }
}
