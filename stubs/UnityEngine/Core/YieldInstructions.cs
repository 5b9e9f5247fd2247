// Stand-in for Unity's yield instructions (Coroutine, WaitForSeconds, WaitUntil, ..., AsyncOperation) (see README).
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool finished;

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }

        public override bool keepWaiting { get { return !predicate(); } }
    }

    // An operation the loop finishes later (scene loads, Resources.LoadAsync, web requests).
    public class AsyncOperation : YieldInstruction
    {
        bool done;

        public bool isDone { get { return done; } }

        public float progress { get { return done ? 1f : 0f; } }

        public event Action<AsyncOperation> completed;

        // Marks the operation done and calls the completion handlers (on the main loop).
        protected internal void SetDone()
        {
            if (done) return;
            done = true;
            if (completed != null) completed(this);
        }
    }
}
