// Stand-in for the Unity engine: what Object.Instantiate does. A GameObject (or a component's GameObject)
// is copied with its children and components; a script's serialized fields (public or [SerializeField],
// not [NonSerialized]) are copied, the engine components' state is copied whole, and every reference into
// the original hierarchy is pointed at the copy. Other objects (materials, textures...) are copied shallowly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Copies in two passes. CopyTree first builds the whole copy hierarchy and fills a
    /// reference-keyed map from each original GameObject, Transform and component to its copy.
    /// CopyFields then fills the fields through that map, so references inside the hierarchy point
    /// at the copies. The root stays inactive until every field is set, and only then is its
    /// activation refreshed. For a component, the result is looked up in the map, so the matching
    /// copy is returned rather than the copied GameObject.
    /// </summary>
    internal static class Cloner
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        sealed class RefComparer : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
        }

        internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            GameObject root = original as GameObject;
            if ((object)root == null && original is Component) root = ((Component)original).gameObject;
            if ((object)root == null)
            {
                Object copy = original is Material ? new Material((Material)original) : original.CloneShallow();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<object, object> map = new Dictionary<object, object>(new RefComparer());
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copyRoot = CopyTree(root, null, map, pairs, true);
            copyRoot.name = root.name + "(Clone)";
            Transform src = root.transform, dst = copyRoot.transform;
            dst.localPosition = place ? position : src.position;
            dst.localRotation = place ? rotation : src.rotation;
            dst.localScale = src.localScale;

            foreach (KeyValuePair<Component, Component> p in pairs)
            {
                CopyFields(p.Key, p.Value, map);
                if (p.Key is Animation) ((Animation)p.Value).CopyClips((Animation)p.Key);
            }

            copyRoot.m_ActiveSelf = root.m_ActiveSelf;
            PlayerLoop.RefreshActivation(copyRoot);
            object result;
            return map.TryGetValue(original, out result) ? (Object)result : copyRoot;
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs, bool isRoot)
        {
            GameObject dst = new GameObject(src.name);
            dst.m_ActiveSelf = isRoot ? false : src.m_ActiveSelf;   // the root stays inactive until all is copied
            dst.tag = src.tag;
            dst.layer = src.layer;
            map[src] = dst;
            map[src.transform] = dst.transform;
            if ((object)parent != null)
            {
                dst.transform.SetParent(parent, false);
                dst.transform.localPosition = src.transform.localPosition;
                dst.transform.localRotation = src.transform.localRotation;
                dst.transform.localScale = src.transform.localScale;
            }
            foreach (Component c in src.m_Components.ToArray())
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component d = dst.AttachComponent(c.GetType(), false);
                map[c] = d;
                pairs.Add(new KeyValuePair<Component, Component>(c, d));
            }
            foreach (Transform child in src.transform.m_Children.ToArray())
                CopyTree(child.m_GameObject, dst.transform, map, pairs, false);
            return dst;
        }

        static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            Behaviour sb = src as Behaviour;
            if ((object)sb != null) ((Behaviour)dst).m_Enabled = sb.m_Enabled;
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = IsEngineType(t);
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (f.IsLiteral || f.IsInitOnly) continue;
                    if (!engine && !IsSerialized(f)) continue;
                    object value = f.GetValue(src);
                    object copy;
                    if (CopyValue(value, f.FieldType, map, engine, 0, out copy)) f.SetValue(dst, copy);
                }
            }
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        // false when the value is not one the engine would copy (the copy keeps its own)
        static bool CopyValue(object value, Type type, Dictionary<object, object> map, bool engine, int depth, out object copy)
        {
            copy = value;
            // A null field of a [Serializable] class stays null in the copy here. Unity's
            // serializer gives such a field a new default instance instead.
            if (value == null) return engine || !IsDelegateOrInterface(type);
            Object o = value as Object;
            if ((object)o != null)
            {
                object mapped;
                if (map.TryGetValue(o, out mapped)) copy = mapped;
                return true;
            }
            Type vt = value.GetType();
            if (vt.IsPrimitive || vt.IsEnum || value is string || value is decimal) return true;
            if (vt.IsValueType) return true;
            if (depth > 7) return false;
            Array arr = value as Array;
            if (arr != null)
            {
                if (arr.Rank != 1) return engine;
                Type et = vt.GetElementType();
                Array na = Array.CreateInstance(et, arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    object e;
                    if (CopyValue(arr.GetValue(i), et, map, engine, depth + 1, out e)) na.SetValue(e, i);
                }
                copy = na;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = vt.GetGenericArguments()[0];
                IList nl = (IList)Activator.CreateInstance(vt);
                foreach (object item in (IList)value)
                {
                    object e;
                    nl.Add(CopyValue(item, et, map, engine, depth + 1, out e) ? e : null);
                }
                copy = nl;
                return true;
            }
            if (engine) return true;   // engine state is shared as is
            if (!vt.IsDefined(typeof(SerializableAttribute), false) || typeof(Delegate).IsAssignableFrom(vt)) return false;
            object n;
            try
            {
                n = Activator.CreateInstance(vt, true);
            }
            catch (MissingMethodException)
            {
                n = RuntimeHelpers.GetUninitializedObject(vt);
            }
            for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (f.IsLiteral || f.IsInitOnly || !IsSerialized(f)) continue;
                    object e;
                    if (CopyValue(f.GetValue(value), f.FieldType, map, false, depth + 1, out e)) f.SetValue(n, e);
                }
            }
            copy = n;
            return true;
        }

        static bool IsDelegateOrInterface(Type t)
        {
            return t.IsInterface || typeof(Delegate).IsAssignableFrom(t) || (!t.IsArray && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && !IsListType(t) && !t.IsDefined(typeof(SerializableAttribute), false));
        }

        static bool IsListType(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }
    }
}
