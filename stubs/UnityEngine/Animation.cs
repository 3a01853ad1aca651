// Stand-in for the Unity engine's legacy animation (Animation, AnimationState, AnimationClip, WrapMode,
// PlayMode, TrackedReference): it keeps which clips it has and which one plays, with their time, speed and wrap mode
// (time runs with Time.time); it moves no bones.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    // an engine-side reference; converts to true when the thing it names exists, as in the engine
    public abstract class TrackedReference
    {
        public static implicit operator bool(TrackedReference exists) { return (object)exists != null; }
    }

    public sealed class AnimationState : TrackedReference
    {
        internal readonly Animation m_Owner;
        bool m_Playing;
        float m_Time;            // time at m_Since
        float m_Since;           // Time.time when m_Time was set

        internal AnimationState(Animation owner, AnimationClip clip, string name)
        {
            m_Owner = owner;
            this.clip = clip;
            this.name = name;
            speed = 1f;
            weight = 0f;
            wrapMode = clip != null ? clip.wrapMode : WrapMode.Default;
        }

        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public float speed { get; set; }
        public float weight { get; set; }
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length { get { return (object)clip != null ? clip.length : 0f; } }

        public bool enabled
        {
            get { return m_Playing; }
            set
            {
                if (value == m_Playing) return;
                float t = time;
                m_Playing = value;
                time = t;
            }
        }

        public float time
        {
            get { return m_Playing ? m_Time + (Time.time - m_Since) * speed : m_Time; }
            set
            {
                m_Time = value;
                m_Since = Time.time;
            }
        }

        WrapMode EffectiveWrap
        {
            get { return wrapMode != WrapMode.Default ? wrapMode : m_Owner.wrapMode; }
        }

        // still playing: a looping clip always, a clip played once until its end
        internal bool Playing
        {
            get
            {
                if (!m_Playing) return false;
                WrapMode w = EffectiveWrap;
                if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
                return time < length || (speed < 0f && time > 0f);
            }
        }

        internal void Start()
        {
            m_Playing = true;
            weight = 1f;
            time = speed < 0f ? length : 0f;
        }

        internal void Halt()
        {
            m_Playing = false;
            weight = 0f;
            time = 0f;
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_States = new List<AnimationState>();

        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }

        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState s in m_States)
                    if (s.name == name) return s;
                return null;
            }
        }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in m_States)
                    if (s.Playing) return true;
                return false;
            }
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.Playing;
        }

        public bool Play() { return (object)clip != null && Play(clip.name, PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode) { return (object)clip != null && Play(clip.name, mode); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

        public bool Play(string animation, PlayMode mode)
        {
            AnimationState state = this[animation];
            if (state == null) return false;
            foreach (AnimationState s in m_States)
                if (s != state && (mode == PlayMode.StopAll || s.layer == state.layer)) s.Halt();
            state.Start();
            return true;
        }

        /// <summary>
        /// All three CrossFade overloads just call Play, so the switch is instant and fadeLength is
        /// ignored; Unity instead blends the named state in, and the others out, over fadeLength
        /// seconds (0.3 by default).
        /// </summary>
        public void CrossFade(string animation) { Play(animation, PlayMode.StopSameLayer); }
        public void CrossFade(string animation, float fadeLength) { Play(animation, PlayMode.StopSameLayer); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }

        public void Stop()
        {
            foreach (AnimationState s in m_States) s.Halt();
        }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null) s.Halt();
        }

        // samples the current state onto the bones: nothing to move here
        public void Sample() { }

        public void AddClip(AnimationClip clip, string newName)
        {
            if ((object)clip == null) return;
            RemoveClip(newName);
            m_States.Add(new AnimationState(this, clip, newName));
        }

        public void RemoveClip(string clipName)
        {
            m_States.RemoveAll(s => s.name == clipName);
        }

        public void RemoveClip(AnimationClip clip)
        {
            m_States.RemoveAll(s => s.clip == (object)clip);
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = this[name];
            return s != null ? s.clip : null;
        }

        // an instantiated copy gets the same clips, stopped
        internal void CopyClips(Animation source)
        {
            m_States.Clear();
            foreach (AnimationState s in source.m_States)
            {
                AnimationState c = new AnimationState(this, s.clip, s.name);
                c.speed = s.speed;
                c.layer = s.layer;
                c.wrapMode = s.wrapMode;
                m_States.Add(c);
            }
        }

        public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }
    }
}
