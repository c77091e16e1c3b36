// Stand-in for UnityEngine.Object: a destroyed object compares equal to null (and is false as a bool);
// Instantiate makes a deep copy of an object tree (each component's fields copied by reflection, references
// inside the tree pointed at their copies); Destroy takes effect at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static int sNextInstanceId;

        private readonly int mInstanceId = ++sNextInstanceId;
        private string mName = "";
        internal bool mDestroyed;

        public virtual string name
        {
            get { return mName; }
            set { mName = value; }
        }

        internal static bool IsNull(Object o) => (object)o == null || o.mDestroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object other)
        {
            if (other is Object o) return this == o;
            return other == null && mDestroyed;
        }

        public override int GetHashCode() => mInstanceId;

        public override string ToString() => IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";

        // ---- Instantiate ----

        public static T Instantiate<T>(T original) where T : Object => (T)CloneInto(original, null, false, null, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)CloneInto(original, parent, false, null, null);

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
            => (T)CloneInto(original, parent, worldPositionStays, null, null);

        /// <summary>Copy of a plain asset (not a GameObject or component).</summary>
        internal virtual Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            typeof(Object).GetField("mInstanceId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(copy, ++sNextInstanceId);
            return copy;
        }

        private static Object CloneInto(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if (IsNull(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object asset = original.CloneAsset();
                asset.name = original.name + "(Clone)";
                return asset;
            }

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            }
            copy.name = source.name + "(Clone)";

            bool inScene = parent == null ? true : parent.gameObject.mInScene;
            Transform t = copy.transform;
            if (position.HasValue)
            {
                t.SetParentRaw(parent);
                t.position = position.Value;
                t.rotation = rotation.Value;
            }
            else if (parent != null && worldPositionStays)
            {
                // The copy keeps the original's world pose.
                t.SetParentRaw(parent);
                t.position = source.transform.position;
                t.rotation = source.transform.rotation;
            }
            else
            {
                t.SetParentRaw(parent);
                if (parent == null && source.transform.parent != null)
                {
                    // A root copy of a child sits where the original is in the world.
                    t.position = source.transform.position;
                    t.rotation = source.transform.rotation;
                }
            }
            if (inScene)
                Engine.EnterScene(copy);
            return original is GameObject ? copy : map[original];
        }

        private static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name, false, src.transform is RectTransform);
            dst.mActiveSelf = src.mActiveSelf;
            dst.tag = src.tag;
            dst.layer = src.layer;
            map[src] = dst;
            Transform st = src.transform, dt = dst.transform;
            map[st] = dt;
            dt.mLocalPosition = st.mLocalPosition;
            dt.mLocalRotation = st.mLocalRotation;
            dt.mLocalScale = st.mLocalScale;
            if (st is RectTransform srt)
                CopyFields(srt, dt, map);
            foreach (Component c in src.mComponents)
            {
                if (c is Transform)
                    continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.mGameObject = dst;
                if (c is Behaviour b)
                    ((Behaviour)n).mEnabled = b.mEnabled;
                dst.mComponents.Add(n);
                map[c] = n;
            }
            foreach (Transform child in st.mChildren)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.SetParentRaw(dt);
            }
            return dst;
        }

        private static readonly HashSet<Type> sEngineBases = new HashSet<Type>
        {
            typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(GameObject)
        };

        /// <summary>Copies the instance fields of a component, below the engine's own bookkeeping.</summary>
        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth = 0)
        {
            for (Type t = from.GetType(); t != null && !sEngineBases.Contains(t); t = t.BaseType)
            {
                // Every field that is not [NonSerialized] and not a delegate is copied, including
                // private fields, auto-property backing fields and structs that are not
                // [Serializable]. Unity's Instantiate copies only serialized fields (public or
                // [SerializeField]), so in Unity the other fields keep the constructor's values.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType))
                        continue;
                    object v = f.GetValue(from);
                    if (TryCopyValue(v, f.FieldType, map, depth, out object nv))
                        f.SetValue(to, nv);
                }
            }
        }

        private static bool TryCopyValue(object v, Type declared, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            if (v == null)
                return true;
            if (v is Object o)
            {
                if (map.TryGetValue(o, out Object mapped)) result = mapped;
                return true;
            }
            Type vt = v.GetType();
            if (vt.IsValueType || v is string || v is Type)
                return true;
            if (v is Delegate)
                return false;
            if (depth > 8)
                return false;
            if (v is Array arr)
            {
                Type et = vt.GetElementType();
                Array na = Array.CreateInstance(et, arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (TryCopyValue(arr.GetValue(i), et, map, depth + 1, out object e))
                        na.SetValue(e, i);
                }
                result = na;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = vt.GetGenericArguments()[0];
                IList nl = (IList)Activator.CreateInstance(vt);
                foreach (object item in (IList)v)
                {
                    if (TryCopyValue(item, et, map, depth + 1, out object e))
                        nl.Add(e);
                }
                result = nl;
                return true;
            }
            if (vt.IsDefined(typeof(SerializableAttribute), false) && vt.IsClass)
            {
                object n;
                // A [Serializable] class with no parameterless constructor stays as the same
                // instance, shared by the original and the copy; Unity's serializer gives the copy
                // its own instance.
                try { n = Activator.CreateInstance(vt, true); }
                catch { return true; }
                CopyFields(v, n, map, depth + 1);
                result = n;
                return true;
            }
            // Not serialized in Unity: the copy keeps what its constructor gave it.
            return false;
        }

        // ---- Destroy ----

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);

        /// <summary>
        /// allowDestroyingAssets is ignored, so any object is destroyed at once; Unity refuses to
        /// destroy an asset unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj)) return;
            Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            Transform root = go.transform.root;
            root.gameObject.mDontDestroyOnLoad = true;
        }

        // ---- Find ----

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in Engine.FindObjects(type, false))
                return o;
            return null;
        }
    }
}
