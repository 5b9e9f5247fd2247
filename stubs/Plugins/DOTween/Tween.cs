// Stand-in for DOTween's DG.Tweening.Tween and Tweener (see README). The chain methods are instance
// methods of Tweener, so they bind with or without `using DG.Tweening`.
using System;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// A running tween: waits its delay, then moves its value from start to end over duration
    /// seconds of frame time, calling OnUpdate each frame and OnComplete at the end.
    /// </summary>
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal float delay;
        internal float elapsed;
        internal Ease ease = Ease.OutQuad;
        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool isKilled;
        internal bool started;
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;

        /// <summary>Reads the start value; runs when the delay is over.</summary>
        internal Action onStart;
        /// <summary>Applies the eased progress (0 at start, 1 at end).</summary>
        internal Action<float> apply;

        internal void Advance(float deltaTime)
        {
            if (isKilled || isComplete || !isPlaying)
            {
                return;
            }
            elapsed += deltaTime;
            if (elapsed < delay)
            {
                return;
            }
            Begin();
            float t = duration <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / duration);
            if (apply != null) apply(Evaluate(ease, t));
            if (onUpdate != null) onUpdate();
            if (t >= 1)
            {
                Finish();
            }
        }

        internal void Begin()
        {
            if (!started)
            {
                started = true;
                if (onStart != null) onStart();
            }
        }

        internal void Finish()
        {
            isComplete = true;
            isKilled = true;
            TweenManager.Remove(this);
            if (onComplete != null) onComplete();
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutQuad: return -t * (t - 2);
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.OutQuart: return 1 - (float)Math.Pow(1 - t, 4);
                case Ease.InBack:
                    const float s = 1.70158f;
                    return t * t * ((s + 1) * t - s);
                default: return t;
            }
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(object target, float duration, Action onStart, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.onStart = onStart;
            this.apply = apply;
            TweenManager.Add(this);
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tweener OnUpdate(TweenCallback action)
        {
            onUpdate = action;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        public Tweener Play()
        {
            isPlaying = true;
            return this;
        }

        /// <summary>
        /// Jumps to the end value and calls OnUpdate and OnComplete; does nothing once the tween
        /// has ended or was killed.
        /// </summary>
        public void Complete()
        {
            if (isKilled || isComplete)
            {
                return;
            }
            Begin();
            if (apply != null) apply(Evaluate(ease, 1));
            if (onUpdate != null) onUpdate();
            Finish();
        }
    }
}
