// Stand-in for the Unity engine: how a message (Awake, Update, SendMessage targets...) is found on a
// script: by name, by reflection over the script's class and its bases, private or public; cached per type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_Cache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

        // every instance method of that name, most derived first, overridden ones once
        static MethodInfo[] All(Type type, string name)
        {
            lock (s_Cache)
            {
                Dictionary<string, MethodInfo[]> byName;
                if (!s_Cache.TryGetValue(type, out byName))
                {
                    byName = new Dictionary<string, MethodInfo[]>();
                    s_Cache[type] = byName;
                }
                MethodInfo[] found;
                if (byName.TryGetValue(name, out found)) return found;
                List<MethodInfo> list = new List<MethodInfo>();
                HashSet<MethodInfo> seenBase = new HashSet<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(Flags))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition) continue;
                        MethodInfo b = m.GetBaseDefinition();
                        if (seenBase.Contains(b)) continue;
                        seenBase.Add(b);
                        list.Add(m);
                    }
                }
                found = list.ToArray();
                byName[name] = found;
                return found;
            }
        }

        // a lifecycle message: prefers the given number of parameters, takes none otherwise
        internal static MethodInfo Lifecycle(Type type, string name, int parameters)
        {
            MethodInfo none = null;
            foreach (MethodInfo m in All(type, name))
            {
                int n = m.GetParameters().Length;
                if (n == parameters) return m;
                if (n == 0 && none == null) none = m;
            }
            return none;
        }

        // a method that can take the given value (or no parameter)
        internal static MethodInfo Find(Type type, string name, object value)
        {
            MethodInfo none = null;
            foreach (MethodInfo m in All(type, name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1)
                {
                    Type pt = ps[0].ParameterType;
                    if (value == null ? !pt.IsValueType || Nullable.GetUnderlyingType(pt) != null : pt.IsInstanceOfType(value)) return m;
                }
                else if (ps.Length == 0 && none == null) none = m;
            }
            return none;
        }

        internal static void Call(MonoBehaviour target, MethodInfo m, object value)
        {
            object result;
            try
            {
                result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return;
            }
            IEnumerator routine = result as IEnumerator;
            if (routine != null && !target.m_Destroyed && target.gameObject.activeInHierarchy) target.StartCoroutine(routine, null);
        }

        // calls a lifecycle message if the script has it
        internal static void Send(MonoBehaviour target, string name)
        {
            MethodInfo m = Lifecycle(target.GetType(), name, 0);
            if (m != null) Call(target, m, null);
        }

        internal static void Send(MonoBehaviour target, string name, object value)
        {
            MethodInfo m = Lifecycle(target.GetType(), name, 1);
            if (m != null) Call(target, m, value);
        }

        // SendMessage on one GameObject: every script that has the method
        internal static bool Deliver(GameObject go, string name, object value)
        {
            bool received = false;
            if (!go.activeInHierarchy) return false;   // inactive objects get no messages
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb.m_Destroyed) continue;
                MethodInfo m = Find(mb.GetType(), name, value);
                if (m == null) continue;
                received = true;
                Call(mb, m, value);
            }
            return received;
        }
    }
}
