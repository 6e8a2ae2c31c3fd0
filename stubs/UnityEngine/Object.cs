// Plain stand-in of the game engine the scripts were written for (not the engine itself): the base
// of every engine object, with clone, destroy and find. No rendering, physics or asset loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = "";
        public virtual string name { get { return objectName; } set { objectName = value; } }
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && this == null; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static Object Instantiate(Object original)
        {
            return Instantiate(original, null);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Instantiate(original, t => { t.position = position; t.rotation = rotation; });
        }
        static Object Instantiate(Object original, Action<Transform> place)
        {
            if (original is GameObject go) return Cloner.Clone(go, place);
            if (original is Component c) return Cloner.Clone(c.gameObject, place).GetComponent(c.GetType());
            Object copy = (Object)Cloner.CopyFields(original, Activator.CreateInstance(original.GetType(), true), null);
            copy.name = original.name;
            return copy;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            Engine.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj)
        {
            if (obj == null) return;
            Engine.DestroyNow(obj);
        }

        /// <summary>Active objects only, as an array of the asked type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in Engine.Objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsAssignableFrom(typeof(GameObject))) found.Add(go);
                else foreach (Component c in go.components)
                    {
                        if (type.IsInstanceOfType(c)) found.Add(c);
                    }
            }
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }
    }

    /// <summary>Clones a hierarchy with its components and field values; references into the
    /// cloned hierarchy are pointed at the clone's own objects.</summary>
    internal static class Cloner
    {
        public static GameObject Clone(GameObject original, Action<Transform> place)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = Build(original, null, map, pairs);
            root.name = original.name + "(Clone)";
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            // Without a given pose the clone (which has no parent) keeps the original's world pose.
            if (place == null) place = t => { t.position = original.transform.position; t.rotation = original.transform.rotation; };
            place(root.transform);
            if (root.activeInHierarchy) Engine.Activate(root, true);
            return root;
        }

        static GameObject Build(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = new GameObject(src.name, src.activeSelf);
            go.tag = src.tag;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.SetParentRaw(parent);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component copy = go.AddComponentRaw(c.GetType());
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in src.transform.children.ToArray())
            {
                Build(child.gameObject, go.transform, map, pairs);
            }
            return go;
        }

        /// <summary>
        /// Copies every instance field that the type and its bases declare below Component or
        /// Object, public or private, except delegates and NonCloned fields. Arrays and
        /// List&lt;T&gt; are copied element by element, and any other reference is shared with the
        /// original. Unity's Instantiate copies only serialized fields, so a private non-serialized
        /// field keeps its default in a Unity clone but keeps its value here.
        /// </summary>
        internal static object CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonClonedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map));
                }
            }
            return dst;
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map != null && map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (v is Array a)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list) copy.Add(CopyValue(e, map));
                return copy;
            }
            return v;
        }
    }

    /// <summary>Marks engine bookkeeping that a clone does not take over from its original.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal class NonClonedAttribute : Attribute { }
}
