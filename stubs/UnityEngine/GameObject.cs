// Stand-in for UnityEngine.GameObject: a named node holding components and a Transform; AddComponent runs
// Awake/OnEnable at once when the object is active in the scene; SetActive raises OnEnable/OnDisable.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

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

        public GameObject gameObject => this;

        public string tag { get; set; } = "Untagged";

        public int layer { get; set; }

        public bool isStatic { get; set; }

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

        [Obsolete("use activeSelf/activeInHierarchy/SetActive")]
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public SceneManagement.Scene scene => SceneManagement.SceneManager.GetActiveScene();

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

        public Component GetComponent(string type)
        {
            foreach (Component c in mComponents)
            {
                if (!c.mDestroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            }
            return null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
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

        public Component[] GetComponents(Type type)
        {
            var list = new List<Component>();
            foreach (Component c in mComponents)
            {
                if (!c.mDestroyed && type.IsInstanceOfType(c)) list.Add(c);
            }
            return list.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            results.AddRange(GetComponents<T>());
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);

        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);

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

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            CollectInChildren(results, includeInactive);
        }

        public void GetComponentsInChildren<T>(List<T> results) => GetComponentsInChildren(false, results);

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

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = mTransform; t != null; t = t.mParent)
            {
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            for (Transform t = mTransform; t != null; t = t.mParent)
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                    list.AddRange(t.gameObject.GetComponents<T>());
            }
            return list.ToArray();
        }

        // ---- messages ----

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);

        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (Component c in mComponents.ToArray())
            {
                if (c is MonoBehaviour && !c.mDestroyed)
                    any |= Engine.Send(c, methodName, value == null ? Array.Empty<object>() : new[] { value });
            }
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
            foreach (Transform child in mTransform.mChildren.ToArray())
                child.gameObject.BroadcastMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
        }

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            for (Transform t = mTransform; t != null; t = t.mParent)
                t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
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

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (GameObject go in Engine.AllSceneObjects(false))
            {
                if (go.tag == tag) list.Add(go);
            }
            return list.ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>();
            go.AddComponent<MeshRenderer>();
            go.AddComponent<BoxCollider>();
            return go;
        }
    }
}
