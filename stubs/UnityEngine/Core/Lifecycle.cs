// Stand-in for the Unity engine: message methods (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy,
// ...) called by reflection, any access modifier, and SendMessage (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        // Behaviours that got Awake and are not destroyed, in creation order.
        internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && c.owner.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                live.Add(mb);
                Messages.Call(mb, "Awake");
            }
            if (mb.enabled && !mb.enableCalled && mb.owner.activeInHierarchy && !mb.destroyed)
            {
                mb.enableCalled = true;
                Messages.Call(mb, "OnEnable");
            }
        }

        static void Sleep(MonoBehaviour mb)
        {
            if (!mb.enableCalled) return;
            mb.enableCalled = false;
            Messages.Call(mb, "OnDisable");
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            if (active) Activate(go);
            else Deactivate(go);
        }

        static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null) Wake(mb);
            }
            foreach (Transform child in go.tf.children.ToArray())
                if (child.owner.selfActive && child.parentTransform == go.tf) Activate(child.owner);
        }

        static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null) continue;
                Sleep(mb);
                Coroutines.StopAll(mb);
            }
            foreach (Transform child in go.tf.children.ToArray())
                if (child.owner.selfActive) Deactivate(child.owner);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || b.owner == null || !b.owner.activeInHierarchy || b.destroyed) return;
            if (b.enabled) Wake(mb);
            else Sleep(mb);
        }

        internal static void ComponentDestroyed(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.destroyed) return;
            Sleep(mb);
            Coroutines.StopAll(mb);
            Invokes.Cancel(mb, null);
            if (mb.awoken) Messages.Call(mb, "OnDestroy");
            live.Remove(mb);
        }

        // ---- per-frame calls ----

        internal static void RunStarts()
        {
            foreach (MonoBehaviour mb in live.ToArray())
            {
                if (mb.started || mb.destroyed || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                object r = Messages.Call(mb, "Start");
                IEnumerator routine = r as IEnumerator;
                if (routine != null && mb.isActiveAndEnabled) mb.StartCoroutine(routine);
            }
        }

        internal static void RunEach(string method)
        {
            foreach (MonoBehaviour mb in live.ToArray())
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled && Messages.Has(mb, method))
                    Messages.Call(mb, method);
        }

        internal static void Reset()
        {
            live.Clear();
        }
    }

    internal static class Messages
    {
        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> cache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

        // Every method of that name on the type or its bases (most derived first), any access modifier.
        static MethodInfo[] Find(Type type, string name)
        {
            Dictionary<string, MethodInfo[]> byName;
            if (!cache.TryGetValue(type, out byName)) cache[type] = byName = new Dictionary<string, MethodInfo[]>();
            MethodInfo[] found;
            if (byName.TryGetValue(name, out found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition() || SameSignature(x, m)))
                        list.Add(m);
            byName[name] = found = list.ToArray();
            return found;
        }

        static bool SameSignature(MethodInfo a, MethodInfo b)
        {
            ParameterInfo[] pa = a.GetParameters(), pb = b.GetParameters();
            if (pa.Length != pb.Length) return false;
            for (int i = 0; i < pa.Length; i++) if (pa[i].ParameterType != pb[i].ParameterType) return false;
            return true;
        }

        internal static bool Has(object target, string name)
        {
            foreach (MethodInfo m in Find(target.GetType(), name))
                if (m.GetParameters().Length == 0) return true;
            return false;
        }

        // Calls the parameterless message method if the type has one; exceptions are logged as Unity does.
        internal static object Call(object target, string name)
        {
            foreach (MethodInfo m in Find(target.GetType(), name))
                if (m.GetParameters().Length == 0) return Invoke(m, target, null);
            return null;
        }

        static MethodInfo Pick(Type type, string name, object arg, bool allowNoArg)
        {
            MethodInfo noArg = null;
            foreach (MethodInfo m in Find(type, name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) return m;
                if (ps.Length == 0 && noArg == null) noArg = m;
            }
            return allowNoArg ? noArg : null;
        }

        // SendMessage: every MonoBehaviour of the object that has the method gets the call.
        internal static bool Send(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed) continue;
                MethodInfo m = Pick(mb.GetType(), name, value, true);
                if (m == null) continue;
                received = true;
                Invoke(m, mb, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            return received;
        }

        static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }
    }
}
