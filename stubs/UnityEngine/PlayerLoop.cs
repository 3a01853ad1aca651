// Stand-in for the Unity engine: the player loop. The start program calls RunFrame (or Run) to advance
// the game: time, scene loads, Awake/OnEnable, Start, FixedUpdate, Update, coroutines, Invoke timers,
// LateUpdate, end-of-frame coroutines, then Destroy at the end of the frame. It also keeps every live
// GameObject and script (the "scene").
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeTimer> s_Invokes = new List<InvokeTimer>();
        static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
        static string s_PendingLevel;
        static AsyncOperation s_PendingLevelOp;
        static bool s_QuitRequested;
        static bool s_Quitting;
        static readonly Dictionary<string, int> s_LevelIndex = new Dictionary<string, int>();

        sealed class InvokeTimer
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public bool cancelled;
        }

        /// <summary>True once Application.Quit has been handled: the loop has ended.</summary>
        public static bool IsQuitting { get { return s_Quitting; } }

        /// <summary>Runs frames, paced to the frame rate in real time, until Application.Quit or maxFrames (0 or less: no limit); returns the frames run.</summary>
        public static int Run(int maxFrames)
        {
            int frames = 0;
            Stopwatch clock = Stopwatch.StartNew();
            while (!s_Quitting && (maxFrames <= 0 || frames < maxFrames))
            {
                double start = clock.Elapsed.TotalSeconds;
                RunFrame();
                frames++;
                // real time: hold the frame rate (the game time per frame, when that is fixed)
                int fps = Time.captureFramerate > 0 ? Time.captureFramerate : Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
                double rest = 1.0 / fps - (clock.Elapsed.TotalSeconds - start);
                if (rest > 0) Thread.Sleep(TimeSpan.FromSeconds(rest));
            }
            return frames;
        }

        /// <summary>Runs one frame.</summary>
        public static void RunFrame()
        {
            if (s_Quitting) return;
            Time.BeginFrame();
            LoadPendingLevel();

            foreach (MonoBehaviour mb in s_Behaviours.ToArray()) RefreshBehaviour(mb);

            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || mb.m_Started || !mb.m_OnEnableCalled) continue;
                mb.m_Started = true;
                Messages.Send(mb, "Start");
            }

            while (Time.NextFixedStep())
                CallAll("FixedUpdate");
            CallAll("Update");
            RunCoroutines(false);
            RunInvokes();
            CallAll("LateUpdate");
            RunCoroutines(true);
            RunDestroys();
            if (s_QuitRequested) DoQuit();
        }

        static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || !mb.m_Started || !mb.m_OnEnableCalled) continue;
                Messages.Send(mb, message);
            }
        }

        // ---- registry ----

        internal static void Register(GameObject go) { s_GameObjects.Add(go); }
        internal static void Unregister(GameObject go) { s_GameObjects.Remove(go); }
        internal static void RegisterBehaviour(MonoBehaviour mb) { s_Behaviours.Add(mb); }

        internal static IEnumerable<GameObject> LiveGameObjects()
        {
            foreach (GameObject go in s_GameObjects.ToArray())
                if (!go.m_Destroyed) yield return go;
        }

        // live, active objects of the type (GameObjects or components)
        internal static IEnumerable<Object> FindLive(Type type, bool includeInactive)
        {
            foreach (GameObject go in s_GameObjects.ToArray())
            {
                if (go.m_Destroyed || (!includeInactive && !go.activeInHierarchy)) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c.m_Destroyed || !type.IsInstanceOfType(c)) continue;
                    Behaviour b = c as Behaviour;
                    if (!includeInactive && (object)b != null && !b.m_Enabled) continue;
                    yield return c;
                }
            }
        }

        internal static Type FindTypeByName(string name)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name, false);
                if (t != null) return t;
            }
            return null;
        }

        // ---- lifecycle ----

        // brings one script in line with its enabled flag and its GameObject's active state
        internal static void RefreshBehaviour(MonoBehaviour mb)
        {
            if (mb.m_Destroyed || (object)mb.m_GameObject == null) return;
            bool active = mb.m_GameObject.activeInHierarchy;
            if (active && !mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Messages.Send(mb, "Awake");
                if (mb.m_Destroyed) return;
                active = mb.m_GameObject.activeInHierarchy;   // Awake may have changed it
            }
            bool shouldBeEnabled = active && mb.m_Enabled && mb.m_Awoken;
            if (shouldBeEnabled && !mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = true;
                Messages.Send(mb, "OnEnable");
            }
            else if (!shouldBeEnabled && mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = false;
                Messages.Send(mb, "OnDisable");
            }
            if (!active) StopCoroutines(mb);
        }

        // after a GameObject's active state (or its parent) changed: every script below it
        internal static void RefreshActivation(GameObject go)
        {
            foreach (Transform t in go.transform.SelfAndDescendants())
                foreach (Component c in t.m_GameObject.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null) RefreshBehaviour(mb);
                }
        }

        // ---- coroutines ----

        internal static void AddCoroutine(Coroutine co) { s_Coroutines.Add(co); }

        internal static List<Coroutine> CoroutinesOf(MonoBehaviour mb)
        {
            List<Coroutine> list = new List<Coroutine>();
            foreach (Coroutine co in s_Coroutines)
                if (co.m_Owner == (object)mb && !co.m_Done) list.Add(co);
            return list;
        }

        static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine co in s_Coroutines)
                if (co.m_Owner == (object)mb) co.Stop();
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                MonoBehaviour owner = co.m_Owner;
                if (owner.m_Destroyed || !owner.m_GameObject.activeInHierarchy)
                {
                    co.Stop();
                    continue;
                }
                if (co.Ready(endOfFrame)) co.Step();
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
        {
            s_Invokes.Add(new InvokeTimer { owner = owner, method = method, time = Time.time + delay });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            foreach (InvokeTimer t in s_Invokes)
                if (t.owner == (object)owner && (method == null || t.method == method)) t.cancelled = true;
            s_Invokes.RemoveAll(t => t.cancelled);
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            foreach (InvokeTimer t in s_Invokes)
                if (!t.cancelled && t.owner == (object)owner && (method == null || t.method == method)) return true;
            return false;
        }

        static void RunInvokes()
        {
            foreach (InvokeTimer t in s_Invokes.ToArray())
            {
                if (t.cancelled) continue;
                if (t.owner.m_Destroyed)
                {
                    t.cancelled = true;
                    continue;
                }
                if (Time.time < t.time) continue;
                t.cancelled = true;
                MethodInfo m = Messages.Lifecycle(t.owner.GetType(), t.method, 0);
                if (m == null || m.GetParameters().Length != 0)
                {
                    Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
                    continue;
                }
                Messages.Call(t.owner, m, null);
            }
            s_Invokes.RemoveAll(t => t.cancelled);
        }

        // ---- destroying ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            if (s_PendingDestroy.Count == 0) return;
            KeyValuePair<Object, float>[] due = s_PendingDestroy.ToArray();
            s_PendingDestroy.Clear();
            foreach (KeyValuePair<Object, float> d in due)
            {
                if (d.Value > Time.time) s_PendingDestroy.Add(d);
                else DestroyNow(d.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            GameObject go = obj as GameObject;
            if ((object)go != null)
            {
                DestroyGameObject(go);
                return;
            }
            Component c = obj as Component;
            if ((object)c != null)
            {
                if (c is Transform)
                {
                    Debug.LogError("Can't destroy Transform component of '" + c.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
                    return;
                }
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null) EndBehaviour(mb);
                c.m_Destroyed = true;
                if ((object)c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
                if ((object)mb != null) s_Behaviours.Remove(mb);
                return;
            }
            obj.m_Destroyed = true;
        }

        static void EndBehaviour(MonoBehaviour mb)
        {
            if (mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = false;
                Messages.Send(mb, "OnDisable");
            }
            StopCoroutines(mb);
            if (mb.m_Awoken)
                Messages.Send(mb, "OnDestroy");
            CancelInvoke(mb, null);
        }

        static void DestroyGameObject(GameObject go)
        {
            List<Transform> all = new List<Transform>(go.transform.SelfAndDescendants());
            foreach (Transform t in all)
                foreach (Component c in t.m_GameObject.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && mb.m_OnEnableCalled)
                    {
                        mb.m_OnEnableCalled = false;
                        Messages.Send(mb, "OnDisable");
                    }
                }
            foreach (Transform t in all)
                foreach (Component c in t.m_GameObject.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && !mb.m_Destroyed) EndBehaviour(mb);
                }
            Transform root = go.transform;
            if ((object)root.m_Parent != null)
            {
                root.m_Parent.m_Children.Remove(root);
                root.m_Parent = null;
            }
            foreach (Transform t in all)
            {
                GameObject g = t.m_GameObject;
                foreach (Component c in g.m_Components)
                {
                    c.m_Destroyed = true;
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null) s_Behaviours.Remove(mb);
                }
                g.m_Destroyed = true;
                s_GameObjects.Remove(g);
            }
        }

        // ---- scenes ----

        internal static void RequestLoad(string level, AsyncOperation op)
        {
            s_PendingLevel = level;
            s_PendingLevelOp = op;
        }

        internal static int LevelIndex(string level)
        {
            int index;
            if (!s_LevelIndex.TryGetValue(level, out index))
            {
                // Indexes are handed out in the order levels are first loaded, starting at 1;
                // Unity takes a level's index from the build settings. OnLevelWasLoaded receives
                // this number.
                index = s_LevelIndex.Count + 1;   // 0 is the scene the program starts in
                s_LevelIndex[level] = index;
            }
            return index;
        }

        static void LoadPendingLevel()
        {
            if (s_PendingLevel == null) return;
            AsyncOperation op = s_PendingLevelOp;
            if (op != null && !op.allowSceneActivation)
            {
                op.m_Progress = 0.9f;
                return;
            }
            string level = s_PendingLevel;
            s_PendingLevel = null;
            s_PendingLevelOp = null;
            foreach (GameObject go in s_GameObjects.ToArray())
            {
                if (go.m_Destroyed || (object)go.transform.m_Parent != null || go.m_DontDestroyOnLoad) continue;
                DestroyGameObject(go);
            }
            int index = LevelIndex(level);
            Application.SetLoadedLevel(level);
            if (op != null)
            {
                op.m_Progress = 1f;
                op.m_IsDone = true;
            }
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || !mb.m_OnEnableCalled) continue;
                Messages.Send(mb, "OnLevelWasLoaded", index);
            }
        }

        // ---- quitting ----

        internal static void RequestQuit() { s_QuitRequested = true; }

        internal static void SendToAll(string message, object value)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || !mb.m_Awoken) continue;
                if (value == null) Messages.Send(mb, message);
                else Messages.Send(mb, message, value);
            }
        }

        static void DoQuit()
        {
            SendToAll("OnApplicationQuit", null);
            foreach (GameObject go in s_GameObjects.ToArray())
                if (!go.m_Destroyed && (object)go.transform.m_Parent == null) DestroyGameObject(go);
            s_Quitting = true;
        }
    }
}
