// Stand-in for Unity's UnityEngine.Events.UnityEventBase (see README).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    // Keeps the listeners added from code, in order; Invoke calls a snapshot so a listener may add or remove others.
    [Serializable]
    public abstract class UnityEventBase
    {
        readonly List<Delegate> listeners = new List<Delegate>();

        protected void AddCall(Delegate call)
        {
            if (call != null) listeners.Add(call);
        }

        protected void RemoveCall(Delegate call)
        {
            int i = listeners.IndexOf(call);
            if (i >= 0) listeners.RemoveAt(i);
        }

        protected Delegate[] Calls()
        {
            return listeners.ToArray();
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }
    }
}
