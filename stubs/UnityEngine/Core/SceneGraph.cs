// Stand-in for the Unity engine: the scene (root objects), Find, AddComponent, Instantiate as deep clone and
// deferred Destroy (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class SceneGraph
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<KeyValuePair<float, Object>> timedDestroy = new List<KeyValuePair<float, Object>>();

        // True while Resources builds a template: such objects stay out of the scene.
        internal static bool BuildingAsset;

        internal static void AddRoot(GameObject go)
        {
            if (!go.isAsset) roots.Add(go);
        }

        internal static void SetRootIndex(GameObject go, int index)
        {
            if (!roots.Remove(go)) return;
            if (index < 0) index = 0;
            if (index > roots.Count) index = roots.Count;
            roots.Insert(index, go);
        }

        internal static void Reparent(Transform t, Transform p, bool worldPositionStays)
        {
            if (t.destroyed) return;
            if (p != null && p.IsChildOf(t))
            {
                Debug.LogError("Cannot make " + t.name + " a child of its own descendant " + p.name);
                return;
            }
            if (p == t.parentTransform) return;
            GameObject go = t.owner;
            bool wasActive = go.activeInHierarchy;
            Vector3 pos = t.position;
            Quaternion rot = t.rotation;
            Vector3 scale = t.lossyScale;

            if (t.parentTransform != null) t.parentTransform.children.Remove(t);
            else roots.Remove(go);
            t.parentTransform = p;
            if (p != null) p.children.Add(t);
            else AddRoot(go);

            if (worldPositionStays)
            {
                t.position = pos;
                t.rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                t.localScale = new Vector3(ps.x == 0f ? scale.x : scale.x / ps.x, ps.y == 0f ? scale.y : scale.y / ps.y, ps.z == 0f ? scale.z : scale.z / ps.z);
            }
            bool nowActive = go.activeInHierarchy;
            if (wasActive != nowActive) Lifecycle.ActiveChanged(go, nowActive);
        }

        // ---- components ----

        internal static Component AddComponent(GameObject go, Type type, bool runLifecycle)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + type);
                return null;
            }
            if (type == typeof(Transform)) return go.tf;
            if (type == typeof(RectTransform)) return MakeRect(go);
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && go.GetComponent(req) == null) AddComponent(go, req, runLifecycle);
            if (type.IsDefined(typeof(DisallowMultipleComponent), true) && go.GetComponent(type) != null)
            {
                Debug.LogError("Can't add component '" + type.Name + "' to " + go.name + " because it already has one");
                return null;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            go.components.Add(c);
            // As in Unity, a MeshCollider added beside a MeshFilter takes its mesh.
            MeshFilter filter = go.GetComponent<MeshFilter>();
            if (c is MeshCollider && filter != null) ((MeshCollider)c).sharedMesh = filter.sharedMesh;
            if (runLifecycle) Lifecycle.ComponentAdded(c);
            return c;
        }

        // Unity swaps a GameObject's Transform for a RectTransform when one is added.
        static RectTransform MakeRect(GameObject go)
        {
            RectTransform existing = go.tf as RectTransform;
            if (existing != null) return existing;
            Transform old = go.tf;
            RectTransform rt = new RectTransform();
            rt.owner = go;
            rt.m_LocalPosition = old.m_LocalPosition;
            rt.m_LocalRotation = old.m_LocalRotation;
            rt.m_LocalScale = old.m_LocalScale;
            rt.anchoredPosition = new Vector2(0f, 0f);
            rt.parentTransform = old.parentTransform;
            if (old.parentTransform != null)
            {
                int i = old.parentTransform.children.IndexOf(old);
                old.parentTransform.children[i] = rt;
            }
            foreach (Transform child in old.children)
            {
                child.parentTransform = rt;
                rt.children.Add(child);
            }
            old.children.Clear();
            old.parentTransform = null;
            go.components[0] = rt;
            go.tf = rt;
            old.destroyed = true;
            return rt;
        }

        // ---- lookups ----

        internal static IEnumerable<GameObject> AllSceneObjects(bool includeInactive)
        {
            foreach (GameObject root in roots.ToArray())
                foreach (GameObject go in Walk(root, includeInactive))
                    yield return go;
        }

        static IEnumerable<GameObject> Walk(GameObject go, bool includeInactive)
        {
            if (go.destroyed || (!includeInactive && !go.activeInHierarchy)) yield break;
            yield return go;
            foreach (Transform c in go.tf.children.ToArray())
                foreach (GameObject d in Walk(c.owner, includeInactive))
                    yield return d;
        }

        internal static GameObject FindActive(string name)
        {
            if (name == null) return null;
            if (name.IndexOf('/') < 0)
            {
                foreach (GameObject go in AllSceneObjects(false))
                    if (go.name == name) return go;
                return null;
            }
            string path = name.TrimStart('/');
            int cut = path.IndexOf('/');
            string first = cut < 0 ? path : path.Substring(0, cut);
            string rest = cut < 0 ? "" : path.Substring(cut + 1);
            List<GameObject> starts = new List<GameObject>();
            foreach (GameObject r in roots) if (r.name == first) starts.Add(r);
            if (!name.StartsWith("/"))
                foreach (GameObject go in AllSceneObjects(false))
                    if (go.name == first && !starts.Contains(go)) starts.Add(go);
            foreach (GameObject s in starts)
            {
                if (!s.activeInHierarchy) continue;
                Transform t = rest.Length == 0 ? s.tf : s.tf.Find(rest);
                if (t != null && t.owner.activeInHierarchy) return t.owner;
            }
            return null;
        }

        internal static List<Object> FindObjects(Type type, bool includeInactive)
        {
            List<Object> list = new List<Object>();
            foreach (GameObject go in AllSceneObjects(includeInactive))
            {
                if (type.IsInstanceOfType(go)) { list.Add(go); continue; }
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c) && !c.destroyed) list.Add(c);
            }
            return list;
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            if (srcGo == null && original is Component) srcGo = ((Component)original).owner;
            if (srcGo == null) return CloneAsset(original);

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool saved = BuildingAsset;
            BuildingAsset = false;
            GameObject root;
            try
            {
                root = CloneTree(srcGo, null, map);
                root.selfActive = false;
                foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
                    if (pair.Key is Component && !(pair.Key is Transform))
                    {
                        CopyFields(pair.Key, pair.Value, map);
                        FillSerializedDefaults(pair.Value, 0);
                    }
                root.name = srcGo.name + "(Clone)";
                Reparent(root.tf, parent, worldSpace && position == null);
                if (position != null)
                {
                    root.tf.position = position.Value;
                    root.tf.rotation = rotation.Value;
                }
            }
            finally
            {
                BuildingAsset = saved;
            }
            root.SetActive(srcGo.selfActive);
            if (original is GameObject) return root;
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            go.selfActive = src.selfActive;
            go.tag = src.tag;
            go.layer = src.layer;
            if (src.tf is RectTransform) ((RectTransform)AddComponent(go, typeof(RectTransform), false)).CopyRectFrom((RectTransform)src.tf);
            go.tf.m_LocalPosition = src.tf.m_LocalPosition;
            go.tf.m_LocalRotation = src.tf.m_LocalRotation;
            go.tf.m_LocalScale = src.tf.m_LocalScale;
            if (parent != null)
            {
                roots.Remove(go);
                go.tf.parentTransform = parent;
                parent.children.Add(go.tf);
            }
            map[src] = go;
            map[src.tf] = go.tf;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.owner = go;
                go.components.Add(copy);
                map[c] = copy;
                Behaviour b = c as Behaviour;
                if (b != null) ((Behaviour)copy).SetEnabledSilently(b.enabled);
            }
            foreach (Transform child in src.tf.children)
                CloneTree(child.owner, go.tf, map);
            return go;
        }

        static Object CloneAsset(Object original)
        {
            Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, copy, new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance));
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static bool IsStandIn(Type t) { return t.Assembly == typeof(Object).Assembly; }

        // Copies the fields Unity would serialize, remapping references into the cloned tree: on the app's types
        // the public or [SerializeField] ones of a serializable type; on the stand-in's own types every field
        // (their state is what Unity keeps natively). Delegates (listeners added from code) are not copied.
        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                CopyDeclared(t, src, dst, map, 0);
        }

        static void CopyDeclared(Type t, object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            bool standIn = IsStandIn(t);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                if (!standIn && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) || !Serializable(f.FieldType))) continue;
                f.SetValue(dst, CopyValue(f.GetValue(src), map, depth, standIn));
            }
        }

        // Unity's serializer has no null for a serialized string, array, list or plain serializable class: a
        // component that comes from a prefab (or a clone) gets "", an empty array or list, or a new instance.
        internal static void FillSerializedDefaults(object target, int depth)
        {
            if (depth > 7) return;
            for (Type t = target.GetType(); t != null && t != typeof(object) && !IsStandIn(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true))) continue;
                    Type ft = f.FieldType;
                    if (!Serializable(ft) || typeof(Object).IsAssignableFrom(ft) || ft.IsValueType) continue;
                    object v = f.GetValue(target);
                    if (v == null)
                    {
                        if (ft == typeof(string)) v = "";
                        else if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
                        else if (ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                            v = Activator.CreateInstance(ft, true);
                        else continue;
                        f.SetValue(target, v);
                    }
                    if (!(v is string) && !(v is IList)) FillSerializedDefaults(v, depth + 1);
                }
            }
        }

        static bool Serializable(Type t)
        {
            // Any struct counts as serializable here, so a public field of a struct type without
            // [Serializable] is copied into a clone; Unity serializes a custom struct only when it
            // is marked [Serializable] and does not copy such a field.
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsClass && !t.IsAbstract && t.IsSerializable && !t.IsGenericType;
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth, bool standIn)
        {
            if (v == null || v is Delegate) return null;
            Object uo = v as Object;
            if (!ReferenceEquals(uo, null))
            {
                Object mapped;
                return map.TryGetValue(uo, out mapped) ? mapped : uo;
            }
            Type t = v.GetType();
            if (t.IsValueType || v is string || v is Type || depth > 12) return v;
            Array arr = v as Array;
            if (arr != null)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map, depth + 1, standIn), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object o in (IList)v)
                    if (!(o is Delegate)) list.Add(CopyValue(o, map, depth + 1, standIn));
                return list;
            }
            if (standIn && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                IDictionary dict = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in (IDictionary)v) dict[e.Key] = CopyValue(e.Value, map, depth + 1, standIn);
                return dict;
            }
            if (t.IsSerializable || IsStandIn(t))
            {
                object copy;
                try { copy = Activator.CreateInstance(t, true); }
                catch (MissingMethodException) { copy = RuntimeHelpers.GetUninitializedObject(t); }
                for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                    CopyDeclared(bt, v, copy, map, depth + 1);
                return copy;
            }
            return v;
        }

        // ---- Destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (delay > 0f)
            {
                timedDestroy.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
                return;
            }
            if (obj.destroyPending) return;
            obj.destroyPending = true;
            pendingDestroy.Add(obj);
        }

        // Called by the loop after LateUpdate: due timed destroys, then every pending one.
        internal static void FlushDestroys()
        {
            for (int i = timedDestroy.Count - 1; i >= 0; i--)
            {
                if (timedDestroy[i].Key > Time.time) continue;
                Object o = timedDestroy[i].Value;
                timedDestroy.RemoveAt(i);
                ScheduleDestroy(o, 0f);
            }
            while (pendingDestroy.Count > 0)
            {
                Object[] batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null) { DestroyGameObject(go); return; }
            Component c = obj as Component;
            if (c != null)
            {
                if (c is Transform)
                {
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    return;
                }
                // The component is removed even when another component on the object requires it
                // through RequireComponent; Unity refuses that removal and logs an error.
                Lifecycle.ComponentDestroyed(c);
                c.owner.components.Remove(c);
                c.destroyed = true;
                return;
            }
            obj.destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            if (go.activeInHierarchy) Lifecycle.ActiveChanged(go, false);
            Transform p = go.tf.parentTransform;
            if (p != null) p.children.Remove(go.tf);
            else roots.Remove(go);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (!(c is Transform)) Lifecycle.ComponentDestroyed(c);
            foreach (Transform child in go.tf.children.ToArray()) MarkDestroyed(child.owner);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
        }

        internal static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
                if (!root.destroyed) DestroyGameObject(root);
            roots.Clear();
            pendingDestroy.Clear();
            timedDestroy.Clear();
        }
    }
}
