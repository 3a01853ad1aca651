// Stand-in for the Unity engine (UnityEngine.YieldInstruction, WaitForSeconds, Coroutine, AsyncOperation):
// what a coroutine may yield, and the running coroutine itself, stepped by the player loop.
using System;
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Step runs a routine to its next yield and records what it waits for. Ready is then polled,
    /// with endOfFrame false in the normal pass and true in the end-of-frame pass. When a routine
    /// ends, Finish steps the coroutine waiting on it at once, in the same call.
    /// </summary>
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_IsDone;
        internal float m_Progress;
        bool m_AllowSceneActivation = true;

        public bool isDone { get { return m_IsDone; } }
        public float progress { get { return m_Progress; } }
        public bool allowSceneActivation
        {
            get { return m_AllowSceneActivation; }
            set { m_AllowSceneActivation = value; }
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal readonly string m_MethodName;
        internal bool m_Done;
        internal Coroutine m_Waiter;       // the coroutine waiting for this one to end

        // what this coroutine waits for
        object m_Wait;
        float m_ResumeTime;
        int m_ResumeFrame;
        bool m_EndOfFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_MethodName = methodName;
        }

        internal void Stop()
        {
            m_Done = true;
            m_Wait = null;
        }

        internal bool WaitsForEndOfFrame { get { return m_EndOfFrame; } }

        // true when what it waits for has come
        internal bool Ready(bool endOfFrame)
        {
            if (m_Done) return false;
            if (m_EndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (m_Wait == null) return Time.frameCount >= m_ResumeFrame;
            if (m_Wait is WaitForSeconds) return Time.time >= m_ResumeTime;
            Coroutine c = m_Wait as Coroutine;
            if (c != null) return c.m_Done;
            AsyncOperation op = m_Wait as AsyncOperation;
            if (op != null) return op.isDone;
            WWW www = m_Wait as WWW;
            if (www != null) return www.isDone;
            return true;
        }

        // runs the routine to its next yield
        internal void Step()
        {
            if (m_Done) return;
            bool more;
            try
            {
                more = m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || m_Done)
            {
                Finish();
                return;
            }
            object y = m_Routine.Current;
            m_Wait = null;
            m_EndOfFrame = false;
            m_ResumeFrame = Time.frameCount + 1;
            if (y is WaitForSeconds)
            {
                m_Wait = y;
                m_ResumeTime = Time.time + ((WaitForSeconds)y).m_Seconds;
            }
            else if (y is WaitForEndOfFrame)
            {
                m_EndOfFrame = true;
            }
            else if (y is Coroutine)
            {
                Coroutine c = (Coroutine)y;
                m_Wait = c;
                if (!c.m_Done) c.m_Waiter = this;
            }
            else if (y is IEnumerator)
            {
                Coroutine c = m_Owner.StartCoroutine((IEnumerator)y);
                if (c != null)
                {
                    m_Wait = c;
                    if (!c.m_Done) c.m_Waiter = this;
                }
            }
            else if (y is AsyncOperation || y is WWW)
            {
                m_Wait = y;
            }
        }

        void Finish()
        {
            m_Done = true;
            Coroutine waiter = m_Waiter;
            m_Waiter = null;
            if (waiter != null && !waiter.m_Done && waiter.m_Wait == this) waiter.Step();
        }
    }
}
