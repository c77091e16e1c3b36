// Stand-in for UnityEngine.GameObject: a named node holding components and a Transform; AddComponent runs
// Awake/OnEnable at once when the object is active in the scene; SetActive raises OnEnable/OnDisable.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        internal Transform mTransform;
        internal bool mActiveSelf = true;
        /// <summary>False for templates (views loaded by Resources): no messages run on them.</summary>
        internal bool mInScene;
        internal bool mDontDestroyOnLoad;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true, false) { }

        public GameObject(string name, params Type[] components) : this(name, true, Array.IndexOf(components, typeof(RectTransform)) >= 0)
        {
            foreach (Type t in components)
            {
                if (!typeof(Transform).IsAssignableFrom(t))
                    AddComponent(t);
            }
        }

        internal GameObject(string name, bool inScene, bool rect)
        {
            this.name = name;
            mTransform = rect ? new RectTransform() : new Transform();
            mTransform.mGameObject = this;
            mComponents.Add(mTransform);
            mInScene = inScene;
            if (inScene)
                Engine.AddRoot(this);
        }

        public Transform transform => mTransform;

        /// <summary>
        /// Any string is stored as the tag in this stub, and CompareTag just compares strings.
        /// Unity works differently: setting a tag that is not defined in the Tag Manager throws,
        /// and CompareTag with an undefined tag reports an error.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// Any int is stored as the layer in this stub. Unity only accepts layers in the range 0 to
        /// 31 and reports an error for other values.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf => mActiveSelf;

        public bool activeInHierarchy
        {
            get
            {
                if (mDestroyed || !mActiveSelf) return false;
                Transform p = mTransform.mParent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (mActiveSelf == value) return;
            bool before = activeInHierarchy;
            mActiveSelf = value;
            bool after = activeInHierarchy;
            if (before != after && mInScene)
                Engine.ActivationChanged(this, after);
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) || type == typeof(Transform))
            {
                if (type == typeof(RectTransform) && !(mTransform is RectTransform))
                    ReplaceTransform(new RectTransform());
                return mTransform;
            }
            if (type.IsAbstract)
            {
                Debug.LogError("Cannot add component of abstract type " + type.Name);
                return null;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type r in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (r != null && GetComponent(r) == null)
                        AddComponent(r);
                }
            }
            if (type.IsDefined(typeof(DisallowMultipleComponent), true) && GetComponent(type) != null)
                return null;
            Component c = (Component)Activator.CreateInstance(type, true);
            c.mGameObject = this;
            mComponents.Add(c);
            if (mInScene && activeInHierarchy)
                Engine.Awaken(c);
            return c;
        }

        private void ReplaceTransform(Transform t)
        {
            Transform old = mTransform;
            t.mGameObject = this;
            t.mLocalPosition = old.mLocalPosition;
            t.mLocalRotation = old.mLocalRotation;
            t.mLocalScale = old.mLocalScale;
            t.mParent = old.mParent;
            if (old.mParent != null)
                old.mParent.mChildren[old.mParent.mChildren.IndexOf(old)] = t;
            foreach (Transform c in old.mChildren)
            {
                c.mParent = t;
                t.mChildren.Add(c);
            }
            mComponents[mComponents.IndexOf(old)] = t;
            mTransform = t;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in mComponents)
            {
                if (!c.mDestroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in mComponents)
            {
                if (!c.mDestroyed && c is T t) list.Add(t);
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return null;
            Component c = GetComponent(type);
            if (c != null) return c;
            foreach (Transform child in mTransform.mChildren)
            {
                c = child.gameObject.GetComponentInChildren(type, includeInactive);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        private void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            list.AddRange(GetComponents<T>());
            foreach (Transform child in mTransform.mChildren)
                child.gameObject.CollectInChildren(list, includeInactive);
        }

        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);

        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (Transform t = mTransform; t != null; t = t.mParent)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        // ---- find ----

        /// <summary>An active object by name, or by a path of names ("Canvas/Panel") from a root.</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains("/"))
                return Host.Find(name.TrimStart('/'));
            foreach (GameObject root in Engine.RootsSnapshot())
            {
                GameObject found = FindActive(root, name);
                if (found != null) return found;
            }
            return null;
        }

        private static GameObject FindActive(GameObject go, string name)
        {
            if (!go.activeInHierarchy) return null;
            if (go.name == name) return go;
            foreach (Transform child in go.mTransform.mChildren)
            {
                GameObject found = FindActive(child.gameObject, name);
                if (found != null) return found;
            }
            return null;
        }
    }
}
