// Stand-in for Unity's UnityEngine.Events.UnityEventBase (see README).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    // Keeps the listeners added from code, in order, and the persistent ones a prefab stores with the event (a
    // target object and the name of one of its methods, which Instantiate points at the copy of the target).
    // Invoke calls the persistent ones first, then a snapshot of the others, so a listener may add or remove others.
    [Serializable]
    public abstract class UnityEventBase
    {
        [Serializable]
        internal class PersistentCall
        {
            public Object m_Target;
            public string m_MethodName;
        }

        readonly List<Delegate> listeners = new List<Delegate>();
        [SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        protected void AddCall(Delegate call)
        {
            if (call != null) listeners.Add(call);
        }

        // As in Unity, every copy of the listener goes.
        protected void RemoveCall(Delegate call)
        {
            listeners.RemoveAll(l => l.Equals(call));
        }

        protected Delegate[] Calls()
        {
            return listeners.ToArray();
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        // The method the call names: one taking the event's arguments, else one taking none (Unity's "dynamic"
        // and "void" calls), public or not.
        internal static MethodInfo FindMethod(Type target, string name, Type[] args)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = target; t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, all | BindingFlags.DeclaredOnly, null, args, null)
                    ?? t.GetMethod(name, all | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        internal void AddPersistentListener(Object target, string methodName)
        {
            m_PersistentCalls.Add(new PersistentCall { m_Target = target, m_MethodName = methodName });
        }

        // The event's argument types, from the Invoke its class declares.
        internal Type[] ArgumentTypes()
        {
            MethodInfo invoke = GetType().GetMethod("Invoke");
            return Array.ConvertAll(invoke.GetParameters(), p => p.ParameterType);
        }

        protected void InvokePersistent(params object[] args)
        {
            foreach (PersistentCall call in m_PersistentCalls.ToArray())
            {
                if (call.m_Target == null) continue;
                MethodInfo m = FindMethod(call.m_Target.GetType(), call.m_MethodName, ArgumentTypes());
                if (m == null) { Debug.LogError("UnityEvent: no method " + call.m_MethodName + " on " + call.m_Target.GetType().Name); continue; }
                m.Invoke(call.m_Target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
            }
        }
    }
}
