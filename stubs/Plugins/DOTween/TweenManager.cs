// Stand-in for DOTween's tween runner (see README): a hidden "[DOTween]" object whose Update
// advances every running tween by Time.deltaTime, as the plug-in's own runner does.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal class TweenManager : MonoBehaviour
    {
        private static TweenManager instance;
        private static readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (instance == null)
            {
                // A new scene (the runner was destroyed with the old one) starts with no tweens.
                tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenManager>();
            }
            tweens.Add(tween);
        }

        internal static void Remove(Tween tween)
        {
            tweens.Remove(tween);
        }

        internal static int Pause(object target)
        {
            List<Tween> found = tweens.FindAll(t => t.target == target && t.isPlaying);
            foreach (Tween t in found)
            {
                t.isPlaying = false;
            }
            return found.Count;
        }

        private void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                t.Advance(Time.deltaTime);
            }
        }
    }
}
