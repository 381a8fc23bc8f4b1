// Stand-in for the DOTween tween library (no registry serves it here): only the members that src/
// calls. Tweens advance for real in the engine stand-in's frames and set the values they animate.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LogBehaviour
    {
        ErrorsOnly
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    /// <summary>
    /// OutQuad is DOTween's default ease.
    /// </summary>
    public enum Ease
    {
        OutQuad,
        InCirc,
        OutBack,
        InBack,
        InOutSine
    }

    public static class DOTween
    {
        static readonly List<Tween> playing = new List<Tween>();

        static DOTween()
        {
            Engine.tweenUpdate += Update;
        }

        /// <summary>
        /// The stand-in has no recycling, safe mode or log to set up.
        /// </summary>
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour)
        {
        }

        /// <summary>
        /// A tween plays from the next frame on, unless a sequence takes it.
        /// </summary>
        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            var tweener = new Tweener(getter, setter, endValue, duration);
            playing.Add(tweener);
            return tweener;
        }

        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            playing.Add(sequence);
            return sequence;
        }

        internal static void Remove(Tween tween)
        {
            playing.Remove(tween);
        }

        static void Update()
        {
            foreach (Tween tween in playing.ToArray())
            {
                // A tween whose target object is gone stops.
                if (tween.target != null && tween.target.gameObject.destroyed)
                {
                    playing.Remove(tween);
                    continue;
                }
                tween.elapsed += Time.deltaTime;
                if (tween.elapsed < tween.delay)
                {
                    continue;
                }
                bool starting = !tween.started;
                bool complete = tween.Goto(tween.elapsed - tween.delay);
                if (starting)
                {
                    tween.onStart?.Invoke();
                }
                if (complete)
                {
                    playing.Remove(tween);
                    tween.onComplete?.Invoke();
                }
            }
        }
    }

    public abstract class Tween
    {
        internal Transform target;
        internal float duration, delay;
        internal double elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool relative, started;
        internal Action onStart, onComplete;

        /// <summary>
        /// With loops, unless told otherwise; -1 loops last for ever.
        /// </summary>
        public float Duration(bool includeLoops = true)
        {
            return !includeLoops || loops == 1 ? duration : loops < 0 ? float.PositiveInfinity : duration * loops;
        }

        internal abstract void Startup();

        internal abstract void Apply(float position);

        /// <summary>
        /// Sets the values for a time after the delay; returns whether the last loop has ended.
        /// </summary>
        internal bool Goto(double time)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            bool complete = loops >= 0 && time >= duration * loops;
            int loop = complete ? loops - 1 : (int)(time / duration);
            float position = complete ? duration : (float)(time - loop * duration);
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                position = duration - position;
            }
            Apply(position);
            return complete;
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        Vector3 startValue, endValue;

        internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
        }

        /// <summary>
        /// The start is read when the tween starts playing, after its delay.
        /// </summary>
        internal override void Startup()
        {
            startValue = getter();
            if (relative)
            {
                endValue = startValue + endValue;
            }
        }

        internal override void Apply(float position)
        {
            setter(startValue + (endValue - startValue) * Evaluate(position / duration));
        }

        float Evaluate(float t)
        {
            const float back = 1.70158f;
            switch (ease)
            {
                case Ease.InCirc:
                    return 1 - (float)Math.Sqrt(1 - t * t);
                case Ease.OutBack:
                    t -= 1;
                    return t * t * ((back + 1) * t + back) + 1;
                case Ease.InBack:
                    return t * t * ((back + 1) * t - back);
                case Ease.InOutSine:
                    return (1 - (float)Math.Cos(Math.PI * t)) / 2;
                default:
                    return t * (2 - t);
            }
        }
    }

    /// <summary>
    /// Its steps run on its own timeline, which has no ease.
    /// </summary>
    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> steps = new List<(float, Tween)>();
        float lastAt;

        public Sequence Append(Tween tween) => Insert(duration, tween);

        /// <summary>
        /// Starts with the step added last.
        /// </summary>
        public Sequence Join(Tween tween) => Insert(lastAt, tween);

        public Sequence Insert(float at, Tween tween)
        {
            DOTween.Remove(tween);
            steps.Add((at, tween));
            lastAt = at;
            duration = Math.Max(duration, at + tween.Duration());
            return this;
        }

        internal override void Startup()
        {
        }

        /// <summary>
        /// A step not reached yet keeps its start value once it has started.
        /// </summary>
        internal override void Apply(float position)
        {
            foreach (var (at, tween) in steps)
            {
                if (position >= at || tween.started)
                {
                    tween.Goto(Math.Max(0, position - at));
                }
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetRelative<T>(this T tween) where T : Tween
        {
            tween.relative = true;
            return tween;
        }

        public static T SetLoops<T>(this T tween, int loops, LoopType loopType) where T : Tween
        {
            tween.loops = loops;
            tween.loopType = loopType;
            return tween;
        }

        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.ease = ease;
            return tween;
        }

        public static T SetDelay<T>(this T tween, float delay) where T : Tween
        {
            tween.delay = delay;
            return tween;
        }

        public static T OnStart<T>(this T tween, Action action) where T : Tween
        {
            tween.onStart = action;
            return tween;
        }

        public static T OnComplete<T>(this T tween, Action action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }

        /// <summary>
        /// Tweens play as soon as they are made, as by DOTween's default, so this has nothing left
        /// to start.
        /// </summary>
        public static T Play<T>(this T tween) where T : Tween
        {
            return tween;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) => On(t, () => t.position, v => t.position = v, endValue, duration);

        public static Tweener DOMoveX(this Transform t, float endValue, float duration) => On(t, () => t.position, v => t.position.x = v.x, new Vector3(endValue, 0, 0), duration);

        public static Tweener DOMoveY(this Transform t, float endValue, float duration) => On(t, () => t.position, v => t.position.y = v.y, new Vector3(0, endValue, 0), duration);

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) => On(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration);

        public static Tweener DOScale(this Transform t, float endValue, float duration) => On(t, () => t.localScale, v => t.localScale = v, new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScaleX(this Transform t, float endValue, float duration) => On(t, () => t.localScale, v => t.localScale.x = v.x, new Vector3(endValue, 0, 0), duration);

        public static Tweener DOScaleY(this Transform t, float endValue, float duration) => On(t, () => t.localScale, v => t.localScale.y = v.y, new Vector3(0, endValue, 0), duration);

        static Tweener On(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            Tweener tweener = DOTween.To(getter, setter, endValue, duration);
            tweener.target = target;
            return tweener;
        }
    }
}
