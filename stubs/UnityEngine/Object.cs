// Stand-in for Unity's UnityEngine.Object, Component, Behaviour and MonoBehaviour: a name, Unity's
// rule that a destroyed object equals null, and the component lookups the scripts use.
using System;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object exists) => exists != null;

        public override bool Equals(object other) => other is Object o ? this == o : other is null && this == null;

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name;

        /// <summary>
        /// Clones the whole hierarchy of a GameObject (or of a component's object) under parent.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
            => (T)PlayerLoop.Instantiate(original, parent);

        /// <summary>
        /// Takes effect at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj) => PlayerLoop.Destroy(obj);
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, enableCalled, started;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => owner.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => owner.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        [SerializeField] bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                PlayerLoop.EnabledChanged(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }
}
