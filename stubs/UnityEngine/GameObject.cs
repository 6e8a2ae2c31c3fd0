// Plain stand-in of the game engine's scene object: a named, tagged node of the hierarchy that holds
// components and an active state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active;
        internal bool asset;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool active)
        {
            this.name = name;
            this.active = active;
            AddComponentRaw(typeof(Transform));
            Engine.Objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && !asset && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>Activating runs Awake (first time) and OnEnable at once, Start before the next
        /// Update; deactivating runs OnDisable and stops the coroutines.</summary>
        public void SetActive(bool value)
        {
            if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            if (value == active) return;
            bool was = activeInHierarchy;
            active = value;
            if (activeInHierarchy != was) Engine.Activate(this, activeInHierarchy);
        }

        public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponentsInChildren<T>() where T : class
        {
            List<T> found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }
        static void Collect<T>(GameObject go, List<T> found) where T : class
        {
            if (!go.activeInHierarchy) return;
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform.children) Collect(child.gameObject, found);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = AddComponentRaw(type);
            if (activeInHierarchy && !Engine.loading) Engine.Awaken(c);
            return c;
        }
        internal Component AddComponentRaw(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            return c;
        }

        /// <summary>Calls the method on every script of this object, private, inherited and
        /// disabled ones too.</summary>
        public void SendMessage(string methodName, SendMessageOptions options)
        {
            // The options argument is ignored here: with RequireReceiver Unity logs an error when
            // no script has the method, while this stub stays silent.
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed) Engine.Call(mb, methodName);
            }
        }

        public static GameObject Find(string name)
        {
            // A name holding '/' is matched whole here, while Unity reads it as a path through the
            // hierarchy.
            return Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Any string works as a tag here and an unused one gives null, while Unity throws for
            // a tag that is not defined.
            return Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }
    }
}
