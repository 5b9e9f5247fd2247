// Stand-in for the Unity engine: the coroutine scheduler and Invoke/InvokeRepeating timers, stepped by the
// frame loop (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Coroutines
    {
        enum Wait { None, NextFrame, Seconds, EndOfFrame, Until }

        sealed class State
        {
            internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            internal Wait wait;
            internal int frame;
            internal float until;
            internal Func<bool> ready;
        }

        static readonly List<Coroutine> running = new List<Coroutine>();
        static readonly Dictionary<Coroutine, State> states = new Dictionary<Coroutine, State>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine();
            c.owner = owner;
            c.routine = routine;
            c.methodName = methodName;
            State s = new State();
            s.stack.Push(routine);
            states[c] = s;
            running.Add(c);
            Step(c, s);
            return c;
        }

        static void Finish(Coroutine c)
        {
            c.finished = true;
            running.Remove(c);
            states.Remove(c);
        }

        // Runs the coroutine until it yields something to wait for, or ends.
        static void Step(Coroutine c, State s)
        {
            while (!c.finished)
            {
                IEnumerator top = s.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(c);
                    return;
                }
                if (c.finished) return;
                if (!moved)
                {
                    s.stack.Pop();
                    if (s.stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object y = top.Current;
                s.wait = Wait.None;
                s.ready = null;
                if (y == null)
                {
                    s.wait = Wait.NextFrame;
                    s.frame = Time.frameCount;
                    return;
                }
                WaitForSeconds ws = y as WaitForSeconds;
                if (ws != null)
                {
                    s.wait = Wait.Seconds;
                    s.until = Time.time + ws.seconds;
                    return;
                }
                if (y is WaitForEndOfFrame) { s.wait = Wait.EndOfFrame; return; }
                Coroutine other = y as Coroutine;
                if (other != null)
                {
                    if (other.finished) continue;
                    s.wait = Wait.Until;
                    s.ready = () => other.finished;
                    return;
                }
                CustomYieldInstruction cy = y as CustomYieldInstruction;
                if (cy != null)
                {
                    if (!cy.keepWaiting) continue;
                    s.wait = Wait.Until;
                    s.ready = () => !cy.keepWaiting;
                    return;
                }
                AsyncOperation op = y as AsyncOperation;
                if (op != null)
                {
                    if (op.isDone) continue;
                    s.wait = Wait.Until;
                    s.ready = () => op.isDone;
                    return;
                }
                IEnumerator nested = y as IEnumerator;
                if (nested != null)
                {
                    s.stack.Push(nested);
                    continue;
                }
                // Unity waits a single frame for a yielded object it does not recognise. This stub
                // instead polls any public bool isDone property by reflection, so such an object
                // resumes the coroutine only once isDone reads true.
                PropertyInfo isDone = y.GetType().GetProperty("isDone", BindingFlags.Instance | BindingFlags.Public);
                if (isDone != null && isDone.PropertyType == typeof(bool))
                {
                    object target = y;
                    if ((bool)isDone.GetValue(target)) continue;
                    s.wait = Wait.Until;
                    s.ready = () => (bool)isDone.GetValue(target);
                    return;
                }
                s.wait = Wait.NextFrame;
                s.frame = Time.frameCount;
                return;
            }
        }

        // Called by the loop after Update.
        internal static void RunFrame()
        {
            foreach (Coroutine c in running.ToArray())
            {
                State s;
                if (c.finished || !states.TryGetValue(c, out s)) continue;
                if (c.owner != null && (c.owner.destroyed || !c.owner.owner.activeInHierarchy)) { Finish(c); continue; }
                bool go;
                switch (s.wait)
                {
                    case Wait.NextFrame: go = Time.frameCount > s.frame; break;
                    case Wait.Seconds: go = Time.time >= s.until; break;
                    case Wait.Until:
                        try { go = s.ready(); }
                        catch (Exception e) { Debug.LogException(e); Finish(c); continue; }
                        break;
                    case Wait.EndOfFrame: go = false; break;
                    default: go = true; break;
                }
                if (go) Step(c, s);
            }
        }

        internal static void RunEndOfFrame()
        {
            foreach (Coroutine c in running.ToArray())
            {
                State s;
                if (c.finished || !states.TryGetValue(c, out s) || s.wait != Wait.EndOfFrame) continue;
                Step(c, s);
            }
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine c in running.ToArray())
                if (ReferenceEquals(c.owner, owner)) Finish(c);
        }

        internal static void Reset()
        {
            foreach (Coroutine c in running.ToArray()) c.finished = true;
            running.Clear();
            states.Clear();
        }
    }

    internal static class Invokes
    {
        sealed class Entry
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float next;
            internal float repeat;
        }

        static readonly List<Entry> entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string method, float time, float repeat)
        {
            entries.Add(new Entry { owner = owner, method = method, next = Time.time + Math.Max(0f, time), repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            entries.RemoveAll(e => ReferenceEquals(e.owner, owner) && (method == null || e.method == method));
        }

        internal static void RunFrame()
        {
            foreach (Entry e in entries.ToArray())
            {
                if (!entries.Contains(e)) continue;
                if (e.owner.destroyed) { entries.Remove(e); continue; }
                int guard = 0;
                while (e.next <= Time.time && guard++ < 100)
                {
                    if (e.repeat > 0f) e.next += e.repeat;
                    else entries.Remove(e);
                    Messages.Call(e.owner, e.method);
                    if (e.repeat <= 0f || !entries.Contains(e)) break;
                }
            }
        }

        internal static void Reset() { entries.Clear(); }
    }
}
