// Stand-in for Unity's GameObject and Transform: the hierarchy, activation and component lookups.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool _activeSelf = true;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool isRoot)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            if (isRoot) PlayerLoop.roots.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform { get; }
        public bool activeSelf => _activeSelf;
        public bool activeInHierarchy => _activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // A destroyed object is silently ignored here, while Unity throws
            // MissingReferenceException when SetActive is called on one.
            if (_activeSelf == value || destroyed) return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            if (!was && activeInHierarchy) PlayerLoop.Activate(this);
            else if (was && !activeInHierarchy) PlayerLoop.Deactivate(this);
        }

        internal void SetActiveSilently(bool value) => _activeSelf = value;

        /// <summary>
        /// On an object active in the hierarchy the new component gets Awake and OnEnable at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            Attach(component);
            if (activeInHierarchy) PlayerLoop.Activate(this);
            return component;
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => Walk(includeInactive).OfType<T>().FirstOrDefault();

        /// <summary>
        /// The object itself first, then its children depth first in sibling order.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive) => Walk(includeInactive).OfType<T>().ToArray();

        IEnumerable<Component> Walk(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            foreach (var c in components.Where(c => !c.destroyed)) yield return c;
            foreach (var child in transform.children.ToArray())
                foreach (var c in child.gameObject.Walk(includeInactive)) yield return c;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        public Transform parent => _parent;
        public int childCount => children.Count;

        /// <summary>
        /// A bad index throws the list's ArgumentOutOfRangeException, where Unity throws its own
        /// UnityException for a child out of bounds.
        /// </summary>
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            // Only the hierarchy and activation change here, since there are no positions, while
            // Unity's SetParent also keeps the world position by default.
            if (_parent is null) PlayerLoop.roots.Remove(gameObject);
            else _parent.children.Remove(this);
            _parent = newParent;
            if (newParent is null) PlayerLoop.roots.Add(gameObject);
            else newParent.children.Add(this);
            if (!was && gameObject.activeInHierarchy) PlayerLoop.Activate(gameObject);
            else if (was && !gameObject.activeInHierarchy) PlayerLoop.Deactivate(gameObject);
        }

        internal void AttachSilently(Transform newParent)
        {
            _parent = newParent;
            if (newParent is null) PlayerLoop.roots.Add(gameObject);
            else newParent.children.Add(this);
        }

        internal void Detach()
        {
            if (_parent is null) PlayerLoop.roots.Remove(gameObject);
            else _parent.children.Remove(this);
            _parent = null;
        }

        /// <summary>
        /// A direct child by name, inactive ones included; "a/b" goes deeper. Null when missing.
        /// </summary>
        public Transform Find(string n)
        {
            Transform current = this;
            foreach (var part in n.Split('/'))
            {
                current = current.children.FirstOrDefault(c => c.name == part);
                if (current is null) return null;
            }
            return current;
        }
    }
}
