// Stand-in for Unity's ParticleSystem: a small replacement written for this project. No particles
// are simulated; the system keeps plain play state (playing, stopped, alive) over time and logs Play.
using System.Linq;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool loop = true;
        public float duration = 5f;
        public bool playOnAwake = true;
        /// <summary>How long the last particles live after emission ends.</summary>
        public float startLifetime = 5f;

        bool emitting, paused;
        float startedAt = float.NegativeInfinity, emitEnd = float.NegativeInfinity;
        internal bool emissionEnabled = true;
        internal float emissionRate = 10f;

        void Awake() { if (playOnAwake) Play(); }

        /// <summary>Emitting: played and not stopped, and for a non-looping system within its duration.</summary>
        public bool isPlaying { get { return emitting && !paused && (loop || Time.time - startedAt < duration); } }
        public bool isPaused { get { return paused; } }
        public bool isStopped { get { return !isPlaying && !paused && !AliveSelf(); } }

        float EmissionEnd { get { return emitting ? (loop ? float.PositiveInfinity : startedAt + duration) : emitEnd; } }
        bool AliveSelf() { return EmissionEnd + startLifetime > Time.time; }

        ParticleSystem[] Systems(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            foreach (var s in Systems(withChildren))
            {
                if (s.paused) { s.paused = false; continue; }
                if (s.isPlaying) continue;
                s.emitting = true; s.startedAt = Time.time;
                // Unlike Unity, which writes nothing to the log on Play, this stub logs each
                // system it actually starts; a system resumed from pause or already playing is not
                // logged.
                Debug.Log("[fx] play " + s.name);
            }
        }

        public void Stop() { Stop(true); }
        public void Stop(bool withChildren)
        {
            foreach (var s in Systems(withChildren))
            {
                if (s.emitting) s.emitEnd = Mathf.Min(s.EmissionEnd, Time.time);
                s.emitting = false; s.paused = false;
            }
        }

        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { foreach (var s in Systems(withChildren)) s.paused = s.isPlaying || s.paused; }

        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { foreach (var s in Systems(withChildren)) if (!s.emitting) s.emitEnd = float.NegativeInfinity; }

        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren) { return Systems(withChildren).Any(s => s.paused || s.AliveSelf()); }

        public EmissionModule emission { get { return new EmissionModule(this); } }

        /// <summary>A handle onto the system's emission settings: copies share the same system.</summary>
        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public bool enabled { get { return system.emissionEnabled; } set { system.emissionEnabled = value; } }
            public MinMaxCurve rate { get { return new MinMaxCurve(system.emissionRate); } set { system.emissionRate = value.constant; } }
            public MinMaxCurve rateOverTime { get { return rate; } set { rate = value; } }
        }

        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }
    }
}
