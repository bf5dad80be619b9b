// Stand-in for DOTween (namespace DG.Tweening): a small replacement written for this project, not
// the library's code. Tweens run on the engine stand-in's frame loop (Engine.BeforeUpdate), advance
// by Time.deltaTime (Time.unscaledDeltaTime after SetUpdate(true)), wait out their delay, call their
// setter with the eased value each frame, loop, and call OnStepComplete / OnComplete / OnKill.
// Shortcuts, eases and sequence parts are the ones src calls; delay, loops and the callbacks are the
// library's basic tween settings.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease { Linear, OutQuad, OutElastic }
    public enum LoopType { Restart, Yoyo }
    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    /// <summary>A tween's timeline: delay, then loops of duration; its position only moves on with time.</summary>
    public abstract class Tween
    {
        internal object target;
        internal float delay, duration, position;
        internal int loops = 1, completedLoops;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool autoKill = true, unscaled, active = true, started, complete;
        internal Sequence parent;
        internal TweenCallback onComplete, onKill, onStepComplete;

        /// <summary>Delay plus all loops; infinite loops count as one.</summary>
        internal float FullDuration { get { return delay + duration * Math.Max(1, loops); } }

        internal abstract void Startup();
        /// <summary>Shows the tween at eased fraction e of one loop (e may overshoot 0..1).</summary>
        internal abstract void Apply(float e, int loop);

        void Render(int loop, float frac)
        {
            if (loopType == LoopType.Yoyo && loop % 2 == 1) frac = 1f - frac;
            Apply(DOTween.Evaluate(ease, frac), loop);
        }

        /// <summary>Moves to a position on the timeline; callbacks fire when it moves forward past them.</summary>
        internal void Goto(float to)
        {
            if (!active) return;
            bool forward = to >= position;
            position = to;
            if (to < delay) { if (started) Render(0, 0f); if (!forward) { completedLoops = 0; complete = false; } return; }
            if (!started) { started = true; Startup(); if (!active) return; }
            float run = to - delay;
            int loop = duration > 0f ? (int)Math.Floor(run / duration) : int.MaxValue;
            if (loops >= 0 && loop > loops) loop = loops;
            if (!forward && loop < completedLoops) { completedLoops = loop; complete = false; }
            if (complete) return;
            while (completedLoops < loop)
            {
                Render(completedLoops, 1f);
                completedLoops++;
                if (onStepComplete != null) onStepComplete();
                if (!active) return;
                if (loops >= 0 && completedLoops >= loops) { Finish(); return; }
                if (duration <= 0f) return; // an endless loop of no length steps once a frame
            }
            Render(loop, duration > 0f ? run / duration - loop : 1f);
        }

        void Finish()
        {
            complete = true;
            if (onComplete != null) onComplete();
            if (autoKill && parent == null) DOTween.Kill(this);
        }
    }

    public abstract class Tweener : Tween { }

    /// <summary>A value tween: its start is read when it starts (after its delay), its setter gets each step.</summary>
    sealed class ValueTweener<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly Func<T, float, T> valueAt;
        T start;

        public ValueTweener(DOGetter<T> getter, DOSetter<T> setter, Func<T, float, T> valueAt, float duration)
        {
            this.getter = getter; this.setter = setter; this.valueAt = valueAt; this.duration = duration;
        }

        internal override void Startup() { start = getter(); }
        internal override void Apply(float e, int loop) { setter(valueAt(start, e)); }
    }

    /// <summary>Tweens, intervals and callbacks placed on one timeline, played as one tween.</summary>
    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
        readonly List<KeyValuePair<float, TweenCallback>> callbacks = new List<KeyValuePair<float, TweenCallback>>();
        float lastStart, local = -1f;
        int lastLoop;

        internal Sequence() { ease = Ease.Linear; }

        void Place(float at, Tween t)
        {
            if (t == null || !t.active || t.parent != null) return;
            t.parent = this;
            DOTween.Detach(t);
            items.Add(new KeyValuePair<float, Tween>(at, t));
            lastStart = at;
            duration = Math.Max(duration, at + t.FullDuration);
        }

        public Sequence Append(Tween t) { Place(duration, t); return this; }
        public Sequence Join(Tween t) { Place(lastStart, t); return this; }
        public Sequence Insert(float atPosition, Tween t) { Place(atPosition, t); return this; }
        public Sequence AppendInterval(float interval) { duration += interval; return this; }
        public Sequence AppendCallback(TweenCallback callback) { callbacks.Add(new KeyValuePair<float, TweenCallback>(duration, callback)); return this; }

        internal override void Startup() { }

        internal override void Apply(float e, int loop)
        {
            if (loop != lastLoop && loopType == LoopType.Restart) local = -1f;
            lastLoop = loop;
            float to = e * duration, from = local;
            local = to;
            foreach (var item in items)
                if (to >= item.Key || item.Value.started) item.Value.Goto(Math.Min(Math.Max(to - item.Key, 0f), item.Value.FullDuration));
            foreach (var c in callbacks)
                if (from < c.Key && c.Key <= to && c.Value != null) c.Value();
        }

        internal void KillItems() { foreach (var item in items) { item.Value.parent = null; DOTween.Kill(item.Value); } }
    }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static bool hooked, safeMode = true;
        static LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly;

        static void Hook()
        {
            if (hooked) return;
            hooked = true;
            Engine.BeforeUpdate += Update;
            Engine.Resetting += Clear;
        }

        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
            Hook();
            if (useSafeMode.HasValue) safeMode = useSafeMode.Value;
            if (logBehaviour.HasValue) DOTween.logBehaviour = logBehaviour.Value;
        }

        public static Sequence Sequence() { return Add(new Sequence()); }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new ValueTweener<float>(getter, setter, (s, e) => s + (endValue - s) * e, duration));
        }

        internal static T Add<T>(T t) where T : Tween { Hook(); running.Add(t); return t; }
        internal static void Detach(Tween t) { running.Remove(t); }

        /// <summary>Stops a tween for good: a sequence takes its tweens with it; OnKill is called once.</summary>
        internal static void Kill(Tween t)
        {
            if (!t.active || t.parent != null) return;
            t.active = false;
            running.Remove(t);
            var s = t as Sequence;
            if (s != null) s.KillItems();
            if (t.onKill != null) t.onKill();
        }

        internal static void Complete(Tween t)
        {
            if (!t.active || t.parent != null || t.loops < 0) return;
            t.Goto(t.FullDuration);
        }

        internal static int KillTarget(object target, bool complete)
        {
            var list = running.Where(t => t.active && Equals(t.target, target)).ToList();
            foreach (var t in list) { if (complete) Complete(t); Kill(t); }
            return list.Count;
        }

        static void Clear() { foreach (var t in running.ToList()) { t.active = false; } running.Clear(); }

        static void Update()
        {
            foreach (var t in running.ToList())
            {
                if (!t.active) continue;
                var o = t.target as UnityEngine.Object;
                if (!ReferenceEquals(o, null) && !o)
                {
                    string note = "DOTween: the target of a tween was destroyed (" + o.GetType().Name + "); the tween is killed";
                    if (!safeMode) Debug.LogError(note);
                    else if (logBehaviour != LogBehaviour.ErrorsOnly) Debug.LogWarning(note);
                    Kill(t);
                    continue;
                }
                try { t.Goto(t.position + (t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime)); }
                catch (Exception e) { Debug.LogException(e); Kill(t); }
            }
        }

        /// <summary>The eased fraction at time fraction t (0..1).</summary>
        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutElastic:
                    if (t <= 0f) return 0f;
                    if (t >= 1f) return 1f;
                    const float period = 0.3f;
                    return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - period / 4f) * (2 * Math.PI) / period) + 1);
                default: return -t * (t - 2f); // OutQuad, the library's default
            }
        }

        /// <summary>A punch's offset at time fraction t: vibrato half-swings that die down to 0 at the end;
        /// the swings back are elasticity times as wide as the swings out.</summary>
        internal static float Punch(float t, int vibrato, float elasticity)
        {
            if (t <= 0f || t >= 1f) return 0f;
            float swing = (float)Math.Sin(Math.PI * Math.Max(1, vibrato) * t) * (1f - t);
            return swing < 0f ? swing * Mathf.Clamp01(elasticity) : swing;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetAutoKill<T>(this T t) where T : Tween { t.autoKill = true; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (!t.started) t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            if (t.started) return t;
            t.loops = loops < 0 ? -1 : Math.Max(1, loops);
            t.loopType = loopType;
            return t;
        }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
    }

    public static class TweenExtensions
    {
        /// <summary>Kills the tween; with complete it first jumps to its end (OnComplete is called).</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null) return;
            if (complete) DOTween.Complete(t);
            DOTween.Kill(t);
        }

        public static void Complete(this Tween t) { if (t != null) DOTween.Complete(t); }
    }

    /// <summary>The component shortcuts: each tween's target is the component, so DOKill finds it.</summary>
    public static class ShortcutExtensions
    {
        static Tweener On<T>(object target, DOGetter<T> getter, DOSetter<T> setter, Func<T, float, T> valueAt, float duration)
        {
            var t = DOTween.Add(new ValueTweener<T>(getter, setter, valueAt, duration));
            t.target = target;
            return t;
        }

        public static int DOKill(this Component target, bool complete = false) { return DOTween.KillTarget(target, complete); }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return On(target, () => target.alpha, v => target.alpha = v, (s, e) => s + (endValue - s) * e, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return On(target, () => target.localScale, v => target.localScale = v, (s, e) => s + (endValue - s) * e, duration);
        }

        /// <summary>Swings the scale by punch and back to where it started.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            return On(target, () => target.localScale, v => target.localScale = v,
                (s, e) => s + punch * DOTween.Punch(e, vibrato, elasticity), duration).SetEase(Ease.Linear);
        }
    }
}
