// Small working replacement of DOTween (DG.Tweening), written from its callers: sequences of local
// moves and rotations with delay, ease, loops and a completion callback, advanced each frame by the
// engine's frame time through a driver script of its own.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InOutSine }

    public static class DOTween
    {
        static DOTweenDriver driver;

        public static Sequence Sequence()
        {
            if (driver == null)
            {
                driver = new GameObject("[DOTween]").AddComponent<DOTweenDriver>();
                UnityEngine.Object.DontDestroyOnLoad(driver);
            }
            var sequence = new Sequence();
            DOTweenDriver.playing.Add(sequence);
            return sequence;
        }
    }

    public class DOTweenDriver : MonoBehaviour
    {
        internal static readonly List<Sequence> playing = new List<Sequence>();

        void Update()
        {
            playing.RemoveAll(sequence => sequence.Advance(Time.deltaTime));
        }
    }

    public abstract class Tween
    {
        internal float delay;
        internal Ease ease;
        internal int loops = 1;
        internal TweenCallback onComplete;

        public Tween SetDelay(float delay) { this.delay = delay; return this; }
        public Tween SetEase(Ease ease) { this.ease = ease; return this; }
        /// <summary>-1 repeats forever.</summary>
        public Tween SetLoops(int loops) { this.loops = loops; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }
    }

    /// <summary>Goes from the value held when it is first reached to a target worked out from that value.</summary>
    public class Tweener : Tween
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly Func<Vector3, Vector3> target;
        readonly float duration;
        bool started;
        Vector3 from, to;
        internal float elapsed;

        internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Func<Vector3, Vector3> target, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.target = target;
            this.duration = duration;
        }

        internal float Length => delay + duration;

        /// <summary>Runs dt seconds; gives back the time left over once it has ended, else -1.</summary>
        internal float Run(float dt)
        {
            if (!started)
            {
                started = true;
                from = getter();
                to = target(from);
            }
            elapsed += dt;
            float t = duration <= 0 ? 1 : Math.Clamp((elapsed - delay) / duration, 0, 1);
            float eased = ease == Ease.InOutSine ? (1 - MathF.Cos(MathF.PI * t)) / 2 : t;
            setter(from + (to - from) * eased);
            if (elapsed < Length) return -1;
            onComplete?.Invoke();
            return elapsed - Length;
        }
    }

    public class Sequence : Tween
    {
        readonly List<Tweener> tweens = new List<Tweener>();
        int index;

        public Sequence Append(Tween tween)
        {
            tweens.Add((Tweener)tween);
            return this;
        }

        /// <summary>Plays its tweens one after another; a new loop restarts them from their first values. True once it has ended.</summary>
        internal bool Advance(float dt)
        {
            if (tweens.Count == 0) return true;
            while ((dt = tweens[index].Run(dt)) >= 0)
            {
                if (++index < tweens.Count) continue;
                index = 0;
                if (loops > 0 && --loops == 0) return true;
                foreach (var tween in tweens) tween.elapsed = 0;
                if (tweens.TrueForAll(tween => tween.Length <= 0)) return false;
            }
            return false;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOLocalMove(this Transform transform, Vector3 endValue, float duration, bool snapping = false) =>
            new Tweener(() => transform.localPosition,
                v => transform.localPosition = snapping ? new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z)) : v,
                from => endValue, duration);

        /// <summary>Each axis turns the shortest way: 270 from 0 turns -90, and 360 does not turn.</summary>
        public static Tween DOLocalRotate(this Transform transform, Vector3 endValue, float duration) =>
            new Tweener(() => transform.localEulerAngles, v => transform.localEulerAngles = v,
                from => from + new Vector3(Shortest(from.x, endValue.x), Shortest(from.y, endValue.y), Shortest(from.z, endValue.z)), duration);

        static float Shortest(float from, float to) => ((to - from) % 360 + 540) % 360 - 180;
    }
}
