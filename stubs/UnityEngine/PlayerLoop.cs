// Stand-in for Unity's player loop: the lifecycle calls (Awake, OnEnable, Start, Update, OnDisable,
// OnDestroy), the frame the host runs, deferred Destroy and Instantiate's deep clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Object> _pendingDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

        public static IReadOnlyList<GameObject> Roots => roots;

        /// <summary>
        /// Start for components that have not started, Update on every enabled component active
        /// in the hierarchy, then the deferred destroys.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var live = roots.ToArray().SelectMany(r => r.GetComponentsInChildren<Behaviour>(false)).ToArray();
            foreach (var c in live.Where(c => !c.started && IsLive(c)))
            {
                c.started = true;
                Call(c, "Start");
            }
            // Only Start and Update run each frame here. Unity also calls FixedUpdate and
            // LateUpdate and advances coroutines, none of which happen in this loop.
            foreach (var c in live.Where(c => c.started && IsLive(c)))
                Call(c, "Update");
            FlushDestroys();
        }

        /// <summary>
        /// Drops every object, as loading a new scene does.
        /// </summary>
        public static void Clear()
        {
            // Objects are only marked destroyed and get no OnDisable or OnDestroy, where Unity
            // calls both on the objects a scene load removes.
            foreach (var root in roots.ToArray()) MarkDestroyed(root);
            roots.Clear();
            _pendingDestroy.Clear();
        }

        static bool IsLive(Behaviour c) => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy;

        internal static void Activate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (c.destroyed || c is Transform) continue;
                if (!c.awoken)
                {
                    c.awoken = true;
                    Call(c, "Awake");
                    if (!go.activeInHierarchy) return;
                }
                if (c is Behaviour b && b.enabled && !c.enableCalled)
                {
                    c.enableCalled = true;
                    Call(c, "OnEnable");
                }
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                Disable(c);
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        static void Disable(Component c)
        {
            if (!c.enableCalled) return;
            c.enableCalled = false;
            Call(c, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.owner is null || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) Activate(b.gameObject);
            else Disable(b);
        }

        static void Call(Component c, string method)
        {
            var key = (c.GetType(), method);
            if (!_methods.TryGetValue(key, out var m))
            {
                for (var t = c.GetType(); m == null && t != null && t != typeof(Component); t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                _methods[key] = m;
            }
            if (m == null) return;
            try
            {
                // A method that returns IEnumerator is only invoked, so its body never runs, where
                // Unity runs such a Start as a coroutine.
                m.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !_pendingDestroy.Contains(obj)) _pendingDestroy.Add(obj);
        }

        static void FlushDestroys()
        {
            while (_pendingDestroy.Count > 0)
            {
                var batch = _pendingDestroy.ToArray();
                _pendingDestroy.Clear();
                foreach (var obj in batch.Where(o => o != null))
                {
                    if (obj is GameObject go)
                    {
                        if (go.activeInHierarchy) Deactivate(go);
                        foreach (var c in go.GetComponentsInChildren<Component>(true).Where(c => c.awoken))
                            Call(c, "OnDestroy");
                        go.transform.Detach();
                        MarkDestroyed(go);
                    }
                    else if (obj is Component c)
                    {
                        // A Transform is removed like any other component here, while Unity
                        // refuses to destroy one and logs an error instead.
                        Disable(c);
                        if (c.awoken) Call(c, "OnDestroy");
                        c.gameObject.components.Remove(c);
                        c.destroyed = true;
                    }
                    else obj.destroyed = true;
                }
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (var c in go.GetComponentsInChildren<Component>(true)) c.gameObject.destroyed = c.destroyed = true;
        }

        // Instantiate ===========================================================================

        internal static Object Instantiate(Object original, Transform parent)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToArray())
                CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
            clone.transform.AttachSilently(parent);
            if (clone.activeInHierarchy) Activate(clone);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name, false);
            clone.SetActiveSilently(source.activeSelf);
            map[source] = clone;
            map[source.transform] = clone.transform;
            foreach (var c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType());
                clone.Attach(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
            {
                CloneTree(child.gameObject, map).transform.AttachSilently(clone.transform);
            }
            return clone;
        }

        /// <summary>
        /// Copies the fields Unity serializes: public or [SerializeField], not static, not
        /// [NonSerialized], of a type Unity can store.
        /// </summary>
#pragma warning disable SYSLIB0050 // Unity's own rules for what it serializes
        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (var t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || !Storable(f.FieldType))
                        continue;
                    f.SetValue(to, CloneValue(f.GetValue(from), map));
                }
            }
        }

        static bool Storable(Type t)
        {
            // An array or List whose elements are themselves arrays or Lists passes here and is
            // copied. Unity's serializer stores no nested containers, so its Instantiate does not
            // copy such a field.
            if (t.IsArray) return Storable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Storable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || ((t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(t) && !typeof(IDictionary).IsAssignableFrom(t));
        }

#pragma warning restore SYSLIB0050

        static object CloneValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object uo:
                    return map.TryGetValue(uo, out var mapped) ? mapped : uo;
                case string _:
                    return value;
                case Array array:
                    var arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) arrayCopy.SetValue(CloneValue(array.GetValue(i), map), i);
                    return arrayCopy;
                case IList list:
                    var listCopy = (IList)Activator.CreateInstance(list.GetType());
                    foreach (var item in list) listCopy.Add(CloneValue(item, map));
                    return listCopy;
            }
            var type = value.GetType();
            if (type.IsValueType) return value;
            var copy = Activator.CreateInstance(type);
            CopyFields(value, copy, type, map);
            return copy;
        }
    }
}
