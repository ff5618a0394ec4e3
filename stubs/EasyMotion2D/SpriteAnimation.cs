// Stand-in for the EasyMotion2D plug-in: sprite animations (SpriteAnimation, its clips and their states)
// and the SpriteRenderer. Nothing is drawn: an animation keeps which clip plays, and a clip that does not
// loop stops playing once its length has passed.
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
    public class SpriteAnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode;
    }

    public class SpriteAnimationState
    {
        internal SpriteAnimationClip clip;
        internal float time;
        public WrapMode wrapMode;
        internal SpriteAnimationState(SpriteAnimationClip c) { clip = c; wrapMode = c.wrapMode; }
        internal bool Loops { get { return wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever; } }
    }

    public class SpriteAnimation : MonoBehaviour
    {
        /// <summary>The default clip.</summary>
        public SpriteAnimationClip clip;
        public SpriteAnimationClip[] clips = new SpriteAnimationClip[0];
        // What plays belongs to this component: a copy made by Instantiate builds its own from the clips.
        class Playback { public object owner; public Dictionary<string, SpriteAnimationState> states = new Dictionary<string, SpriteAnimationState>(); public SpriteAnimationState playing; }
        Playback playback;

        /// <summary>A clip is named by its asset name (the last part of a loaded path).</summary>
        static string Key(string name) { return name.Substring(name.LastIndexOf('/') + 1); }

        Playback Own
        {
            get
            {
                if (playback == null || !ReferenceEquals(playback.owner, this))
                {
                    playback = new Playback { owner = this };
                    foreach (SpriteAnimationClip c in clips) if (c != null) playback.states[Key(c.name)] = new SpriteAnimationState(c);
                }
                return playback;
            }
        }

        public SpriteAnimationState this[string name] { get { return Own.states.TryGetValue(name, out SpriteAnimationState s) ? s : null; } }
        public bool isPlaying { get { return Own.playing != null; } }

        public void AddClip(SpriteAnimationClip c)
        {
            if (c == null) return;
            Playback own = Own;
            System.Array.Resize(ref clips, clips.Length + 1);
            clips[clips.Length - 1] = c;
            own.states[Key(c.name)] = new SpriteAnimationState(c);
            if (clip == null) clip = c;
        }
        public void Clear()
        {
            clips = new SpriteAnimationClip[0];
            clip = null;
            playback = null;
        }
        /// <summary>Plays the named clip from its start; false if there is no such clip.</summary>
        public bool Play(string name)
        {
            SpriteAnimationState s = this[name];
            if (s == null) { Debug.LogWarning("SpriteAnimation " + this.name + ": no clip " + name); return false; }
            s.time = 0f;
            Own.playing = s;
            return true;
        }

        public void StopAll() { Own.playing = null; }

        void Update()
        {
            SpriteAnimationState s = Own.playing;
            if (s == null) return;
            s.time += Time.deltaTime;
            if (!s.Loops && s.time >= s.clip.length)
            {
                s.time = s.clip.length;
                Own.playing = null;
            }
        }
    }

    public class SpriteRenderer : MonoBehaviour
    {
        public Vector2 localScale = Vector2.one;
        /// <summary>The drawing order.</summary>
        public int depth;
    }
}
