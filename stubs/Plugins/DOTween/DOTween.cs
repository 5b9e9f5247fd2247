// Stand-in for DOTween's DG.Tweening.DOTween and its shortcut extensions (see README).
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>Tweens a float read by getter and written by setter to endValue.</summary>
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0;
            return new Tweener(null, duration, () => start = getter(), t => setter(start + (endValue - start) * t));
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// The snapping argument is ignored here and in DOMoveX; in DOTween, true rounds the
        /// tweened values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(target, duration, () => start = target.position, t => target.position = start + (endValue - start) * t);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0;
            return new Tweener(target, duration, () => start = target.position.x, t =>
            {
                Vector3 p = target.position;
                p.x = start + (endValue - start) * t;
                target.position = p;
            });
        }

        /// <summary>
        /// Fast turns the shortest way to the euler angles endValue; WorldAxisAdd turns by endValue
        /// about the world axes.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion start = Quaternion.identity;
            return new Tweener(target, duration, () => start = target.rotation,
                t => target.rotation = mode == RotateMode.WorldAxisAdd ? Quaternion.Euler(endValue * t) * start : Quaternion.SlerpUnclamped(start, Quaternion.Euler(endValue), t));
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion start = Quaternion.identity;
            return new Tweener(target, duration, () => start = target.localRotation,
                t => target.localRotation = mode == RotateMode.WorldAxisAdd ? Quaternion.Euler(endValue * t) * start : Quaternion.SlerpUnclamped(start, Quaternion.Euler(endValue), t));
        }

        /// <summary>Pauses the tweens on target; returns how many.</summary>
        public static int DOPause(this Component target)
        {
            return TweenManager.Pause(target);
        }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float start = 0;
            return new Tweener(target, duration, () => start = target.alpha, t => target.alpha = start + (endValue - start) * t);
        }
    }
}
