// Stand-in for DOTween Pro's DOTweenAnimation component (see README). What it animates and to
// which value is Inspector data that the prefab stand-ins do not carry, so it times the animation
// (delay, then duration seconds) and calls onComplete, moving nothing.
using UnityEngine;
using UnityEngine.Events;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public float delay;
        public float duration = 1;
        public UnityEvent onComplete = new UnityEvent();

        private Tweener tween;

        /// <summary>Starts the animation unless it is already running.</summary>
        public void DOPlay()
        {
            if (tween != null && !tween.isKilled)
            {
                tween.Play();
                return;
            }
            Create();
        }

        /// <summary>Plays the animation again from its start.</summary>
        public void DORestart(bool fromHere = false)
        {
            if (tween != null)
            {
                TweenManager.Remove(tween);
                tween.isKilled = true;
            }
            Create();
        }

        /// <summary>Ends a running animation now, which calls onComplete.</summary>
        public void DOComplete()
        {
            if (tween != null)
            {
                tween.Complete();
            }
        }

        private void Create()
        {
            tween = new Tweener(this, duration, null, null).SetDelay(delay).SetEase(Ease.OutQuad).OnComplete(() => onComplete.Invoke());
        }
    }
}
