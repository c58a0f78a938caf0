/*
 * Small replacement for the DOTween library (namespace DG.Tweening), written from the way src/
 * calls it. A Tweener moves one value from its start, read when it first runs, to its end over its
 * duration; a Sequence runs the tweens put in it on its own clock. Tweens advance once a frame by
 * Time.deltaTime, from the engine stand-in's loop, so timeScale 0 holds them. A finished tween sets
 * its end value, runs onComplete and is dropped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType
    {
        Restart,
        Yoyo,
    }

    /// <summary>
    /// Linear, or OutQuad, the default, which slows towards the end.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutQuad,
    }

    public enum LogBehaviour
    {
        Default,
        Verbose,
        ErrorsOnly,
    }

    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool relative;
        internal float elapsed;
        internal bool killed;

        public TweenCallback onComplete;

        /// <summary>
        /// Seconds that the tween lasts, with its loops unless includeLoops is false; -1 loops for
        /// ever.
        /// </summary>
        public float Duration(bool includeLoops = true)
        {
            return includeLoops && loops > 1 ? duration * loops : duration;
        }

        public void Kill(bool complete = false)
        {
            if (killed)
            {
                return;
            }
            killed = true;
            if (complete)
            {
                Goto(duration * Math.Max(loops, 1));
                Complete();
            }
        }

        internal void Complete()
        {
            if (onComplete != null)
            {
                onComplete();
            }
        }

        /// <summary>
        /// Where in one pass the tween stands at time t of all its loops, from 0 to 1: backwards on
        /// the odd passes of a Yoyo loop.
        /// </summary>
        internal float Fraction(float t)
        {
            if (duration <= 0)
            {
                return 1;
            }
            int pass = (int)Math.Floor(t / duration);
            float f = t / duration - pass;
            if (loops > 0 && pass >= loops)
            {
                pass = loops - 1;
                f = 1;
            }
            return loopType == LoopType.Yoyo && pass % 2 == 1 ? 1 - f : f;
        }

        /// <summary>
        /// Puts the tween at time t of all its loops.
        /// </summary>
        internal abstract void Goto(float t);
    }

    public class Tweener : Tween
    {
        readonly Func<Tweener, Action<float>> begin;
        Action<float> apply;

        /// <summary>
        /// begin reads the start value when the tween first runs and gives what sets the value at a
        /// fraction of the way.
        /// </summary>
        internal Tweener(object target, float duration, Func<Tweener, Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            DOTween.Add(this);
        }

        internal override void Goto(float t)
        {
            if (apply == null)
            {
                apply = begin(this);
            }
            float f = Fraction(t);
            apply(ease == Ease.Linear ? f : 1 - (1 - f) * (1 - f));
        }

        /// <summary>
        /// A tween of a value from get() to end (or to get() plus end when relative), which lerp
        /// puts in between.
        /// </summary>
        internal static Tweener Of<T>(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, T> add, Func<T, T, float, T> lerp)
        {
            return new Tweener(target, duration, tween =>
            {
                T from = get();
                T to = tween.relative ? add(from, end) : end;
                return f => set(lerp(from, to, f));
            });
        }

        internal static Tweener Of(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            return Of(target, get, set, end, duration, (a, b) => a + b, Vector3.LerpUnclamped);
        }

        internal static Tweener Of(object target, Func<float> get, Action<float> set, float end, float duration)
        {
            return Of(target, get, set, end, duration, (a, b) => a + b, (a, b, f) => a + (b - a) * f);
        }

        /// <summary>
        /// Turns to the Euler angles end the short way round each axis.
        /// </summary>
        internal static Tweener Turn(object target, Func<Quaternion> get, Action<Quaternion> set, Vector3 end, float duration)
        {
            return new Tweener(target, duration, tween =>
            {
                Vector3 from = get().eulerAngles;
                Vector3 to = tween.relative ? from + end : new Vector3(Near(from.x, end.x), Near(from.y, end.y), Near(from.z, end.z));
                return f => set(Quaternion.Euler(Vector3.LerpUnclamped(from, to, f)));
            });
        }

        static float Near(float from, float to)
        {
            float d = ((to - from) % 360 + 540) % 360 - 180;
            return from + d;
        }
    }

    public sealed class Sequence : Tween
    {
        class Part
        {
            public Tween tween;
            public float start;
            public bool begun;
        }

        /// <summary>
        /// The tweens in the sequence by the time they start.
        /// </summary>
        readonly List<Part> parts = new List<Part>();
        float appendAt;
        float lastStart;
        float position;

        internal Sequence()
        {
            ease = Ease.Linear;
            DOTween.Add(this);
        }

        public Sequence Append(Tween t)
        {
            lastStart = appendAt;
            Insert(appendAt, t);
            appendAt = lastStart + t.Duration();
            return this;
        }

        /// <summary>
        /// Starts t with the tween appended or joined last.
        /// </summary>
        public Sequence Join(Tween t)
        {
            Insert(lastStart, t);
            return this;
        }

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.Remove(t);
            int at = parts.FindLastIndex(p => p.start <= atPosition) + 1;
            parts.Insert(at, new Part { tween = t, start = atPosition });
            duration = Math.Max(duration, atPosition + t.Duration());
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            appendAt += interval;
            duration = Math.Max(duration, appendAt);
            return this;
        }

        /// <summary>
        /// Runs each tween in the sequence whose time the clock is in or has just passed, in time
        /// order, or the reverse order when the clock goes back.
        /// </summary>
        internal override void Goto(float t)
        {
            float now = Fraction(t) * duration;
            for (int i = 0; i < parts.Count; i++)
            {
                Part part = parts[now < position ? parts.Count - 1 - i : i];
                float length = part.tween.Duration();
                float before = Mathf.Clamp(position - part.start, 0, length);
                float after = Mathf.Clamp(now - part.start, 0, length);
                if (before != after || (!part.begun && now >= part.start))
                {
                    part.begun = true;
                    part.tween.Goto(after);
                    if (before < length && after >= length)
                    {
                        part.tween.Complete();
                    }
                }
            }
            position = now;
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// Plays the tween loops times (-1 for ever), each pass from the start (Restart) or every
        /// other pass backwards (Yoyo).
        /// </summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>
        /// Takes the end value as a change from the start value.
        /// </summary>
        public static T SetRelative<T>(this T t) where T : Tween
        {
            t.relative = true;
            return t;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();

        /// <summary>
        /// Nothing is recycled and nothing logged here; a tween whose target is destroyed is dropped,
        /// as in safe mode.
        /// </summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            return Tweener.Of(null, getter, setter, endValue, duration);
        }

        public static Tweener To(Func<Color> getter, Action<Color> setter, Color endValue, float duration)
        {
            return Tweener.Of(null, getter, setter, endValue, duration, (a, b) => a + b, Color.LerpUnclamped);
        }

        internal static void Add(Tween t)
        {
            running.Add(t);
        }

        internal static void Remove(Tween t)
        {
            running.Remove(t);
        }

        internal static int Kill(object target, bool complete)
        {
            int count = 0;
            foreach (Tween t in running.ToArray())
            {
                if (t.target == target && !t.killed)
                {
                    t.Kill(complete);
                    count++;
                }
            }
            return count;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in running.ToArray())
            {
                UnityEngine.Object owner = t.target as UnityEngine.Object;
                if (t.killed || (owner is object && !owner))
                {
                    running.Remove(t);
                    continue;
                }
                t.elapsed += deltaTime;
                float total = t.duration * t.loops;
                if (t.loops > 0 && t.elapsed >= total)
                {
                    t.Goto(total);
                    running.Remove(t);
                    t.killed = true;
                    t.Complete();
                }
                else
                {
                    t.Goto(t.elapsed);
                }
            }
        }

        internal static void Reset()
        {
            running.Clear();
        }
    }
}
