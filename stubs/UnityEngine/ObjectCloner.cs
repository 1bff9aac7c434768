// Stand-in for the Unity engine (UnityEngine): what Object.Instantiate does. A GameObject (or a component's GameObject)
// is copied with its whole child hierarchy; each component's serialized fields (public or [SerializeField], not
// [NonSerialized]) are copied by reflection, lists/arrays/[Serializable] classes deeply, and references to objects
// inside the copied hierarchy are remapped to their copies. Engine components copy all their state. Other objects
// (ScriptableObject, Material, ...) are copied field by field the same way.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Every copy in the hierarchy is created and put in the map before any field is copied, so a
    /// reference to any object inside the copied tree finds its copy wherever it lies, while
    /// references to objects outside the tree keep pointing at the originals.
    /// </summary>
    internal static class ObjectCloner
    {
        private static readonly Assembly EngineAssembly = typeof(Object).Assembly;

        internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
        {
            GameObject srcGo = original as GameObject;
            Component srcComp = original as Component;
            if (!ReferenceEquals(srcComp, null)) srcGo = srcComp.gameObject;

            if (ReferenceEquals(srcGo, null))
            {
                Object copy = CreateLike(original);
                Dictionary<object, object> m = new Dictionary<object, object>(ReferenceComparer.Instance);
                m[original] = copy;
                CopyFields(original, copy, m, true);
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceComparer.Instance);
            GameObject rootCopy;
            EngineLoop.s_SuspendLifecycle++;
            try
            {
                rootCopy = BuildHierarchy(srcGo.transform, null, map);
                foreach (KeyValuePair<object, object> p in new List<KeyValuePair<object, object>>(map))
                {
                    Component sc = p.Key as Component;
                    if (sc == null || sc is Transform) continue;
                    CopyFields(sc, (Component)p.Value, map, IsEngineType(sc.GetType()));
                    Behaviour sb = sc as Behaviour;
                    if (sb != null) ((Behaviour)p.Value).m_Enabled = sb.m_Enabled;
                }
                rootCopy.name = srcGo.name + "(Clone)";
                Transform rt = rootCopy.transform;
                if (!ReferenceEquals(parent, null))
                {
                    rt.SetParent(parent, false);
                }
                if (placed)
                {
                    rt.position = position;
                    rt.rotation = rotation;
                }
            }
            finally
            {
                EngineLoop.s_SuspendLifecycle--;
            }
            EngineLoop.ActivateBuilt(rootCopy);
            if (!ReferenceEquals(srcComp, null)) return (Object)map[srcComp];
            return rootCopy;
        }

        private static GameObject BuildHierarchy(Transform src, Transform parent, Dictionary<object, object> map)
        {
            GameObject sgo = src.gameObject;
            GameObject go = new GameObject(sgo.name, true);
            go.layer = sgo.layer;
            go.tag = sgo.tag;
            go.isStatic = sgo.isStatic;
            go.m_ActiveSelf = sgo.m_ActiveSelf;
            map[sgo] = go;
            Transform t = go.transform;
            map[src] = t;
            t.m_LocalPosition = src.m_LocalPosition;
            t.m_LocalRotation = src.m_LocalRotation;
            t.m_LocalScale = src.m_LocalScale;
            if (!ReferenceEquals(parent, null))
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
            }
            foreach (Component c in sgo.ComponentList)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_GameObject = go;
                go.ComponentList.Add(nc);
                map[c] = nc;
                EngineLoop.OnComponentAdded(nc);
            }
            foreach (Transform child in src.m_Children)
                if (!child.m_Destroyed) BuildHierarchy(child, t, map);
            return go;
        }

        private static Object CreateLike(Object original)
        {
            Type t = original.GetType();
            try
            {
                return (Object)Activator.CreateInstance(t, true);
            }
            catch (MissingMethodException)
            {
                return (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            }
        }

        private static bool IsEngineType(Type t) { return t.Assembly == EngineAssembly; }

        private static void CopyFields(object src, object dst, Dictionary<object, object> map, bool allFields)
        {
            for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
                    || t == typeof(ScriptableObject) || t == typeof(GameObject) || t == typeof(Transform)) continue;
                bool engine = allFields || IsEngineType(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engine && !IsSerialized(f)) continue;
                    if (engine && f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (f.IsInitOnly && !engine) continue;
                    object v = f.GetValue(src);
                    object nv;
                    if (!TryCloneValue(v, f.FieldType, map, engine, 0, out nv)) continue;
                    f.SetValue(dst, nv);
                }
            }
        }

        private static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsLiteral) return false;
            if (f.IsPublic) return true;
            return f.IsDefined(typeof(SerializeField), true);
        }

        private static bool TryCloneValue(object v, Type declared, Dictionary<object, object> map, bool engine, int depth, out object result)
        {
            result = v;
            // A null field stays null in the copy, whereas Unity's serializer gives a null field
            // of a [Serializable] class type a new default instance in the clone.
            if (v == null) return true;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return true;
            Object uo = v as Object;
            if (!ReferenceEquals(uo, null))
            {
                object mapped;
                if (map.TryGetValue(uo, out mapped)) result = mapped;
                return true;
            }
            if (t.IsValueType) return true;
            if (depth > 7) return engine;
            if (v is Delegate) return engine;
            Array arr = v as Array;
            if (arr != null)
            {
                if (arr.Rank != 1) return engine;
                Type et = t.GetElementType();
                Array na = Array.CreateInstance(et, arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    object ev;
                    if (!TryCloneValue(arr.GetValue(i), et, map, engine, depth + 1, out ev)) return engine;
                    na.SetValue(ev, i);
                }
                result = na;
                return true;
            }
            // A list or array whose elements are themselves lists or arrays is copied deeply here,
            // whereas Unity's serializer skips such nested collections and leaves the clone's
            // field at its initial value.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)v;
                IList nl = (IList)Activator.CreateInstance(t);
                Type et = t.GetGenericArguments()[0];
                foreach (object e in src)
                {
                    object ev;
                    if (!TryCloneValue(e, et, map, engine, depth + 1, out ev)) return engine;
                    nl.Add(ev);
                }
                result = nl;
                return true;
            }
            if (engine && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                IDictionary src = (IDictionary)v;
                IDictionary nd = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in src)
                {
                    object ev;
                    TryCloneValue(e.Value, typeof(object), map, true, depth + 1, out ev);
                    nd[e.Key] = ev;
                }
                result = nd;
                return true;
            }
            if (engine && t.Assembly == EngineAssembly && !t.IsGenericType)
            {
                // An engine-owned helper object (e.g. an AnimationState): every field is copied.
                object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                for (Type ct = t; ct != null && ct != typeof(object); ct = ct.BaseType)
                {
                    foreach (FieldInfo f in ct.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object fv;
                        if (TryCloneValue(f.GetValue(v), f.FieldType, map, true, depth + 1, out fv)) f.SetValue(copy, fv);
                    }
                }
                result = copy;
                return true;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && t.Assembly != typeof(object).Assembly)
            {
                // The copy takes the value's runtime type, so a subclass held in a field of its
                // base type stays a subclass, whereas Unity's serializer rebuilds it as the
                // field's declared type.
                object copy;
                try { copy = Activator.CreateInstance(t, true); }
                catch (MissingMethodException) { copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
                for (Type ct = t; ct != null && ct != typeof(object); ct = ct.BaseType)
                {
                    foreach (FieldInfo f in ct.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!IsSerialized(f)) continue;
                        object fv;
                        if (TryCloneValue(f.GetValue(v), f.FieldType, map, false, depth + 1, out fv)) f.SetValue(copy, fv);
                    }
                }
                result = copy;
                return true;
            }
            // Not serialized by the engine: an engine component keeps the same reference, a script keeps its own.
            return engine;
        }

        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object obj) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj); }
        }
    }
}
