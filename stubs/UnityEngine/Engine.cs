// Stand-in for the Unity engine's player loop internals: the scene's root objects, messages found by name
// (private or not) and sent by reflection, object activation, coroutines, Invoke and deferred destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        private static readonly List<GameObject> sRoots = new List<GameObject>();
        internal static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> sInvokes = new List<InvokeEntry>();
        private static readonly List<(Object obj, double time)> sPendingDestroy = new List<(Object, double)>();
        internal static readonly List<(AsyncOperation op, Func<bool> ready)> sPendingOps = new List<(AsyncOperation, Func<bool>)>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> sMethods = new Dictionary<(Type, string, int), MethodInfo>();

        private sealed class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public double time;
            public float repeat;
        }

        // ---- roots ----

        internal static void AddRoot(GameObject go)
        {
            if (!sRoots.Contains(go)) sRoots.Add(go);
        }

        internal static void RemoveRoot(GameObject go) => sRoots.Remove(go);

        internal static void SetRootIndex(GameObject go, int index)
        {
            if (!sRoots.Remove(go)) return;
            sRoots.Insert(Math.Max(0, Math.Min(index, sRoots.Count)), go);
        }

        internal static List<GameObject> RootsSnapshot()
        {
            var list = new List<GameObject>();
            foreach (GameObject go in sRoots)
            {
                if (!go.mDestroyed) list.Add(go);
            }
            return list;
        }

        internal static IEnumerable<GameObject> AllSceneObjects(bool includeInactive)
        {
            var list = new List<GameObject>();
            foreach (GameObject root in RootsSnapshot())
                Collect(root, list, includeInactive);
            return list;
        }

        private static void Collect(GameObject go, List<GameObject> list, bool includeInactive)
        {
            if (go.mDestroyed || (!includeInactive && !go.activeInHierarchy)) return;
            list.Add(go);
            foreach (Transform c in go.transform.mChildren.ToArray())
                Collect(c.gameObject, list, includeInactive);
        }

        private static List<Component> AllComponents()
        {
            var list = new List<Component>();
            foreach (GameObject go in AllSceneObjects(false))
                list.AddRange(go.mComponents);
            return list;
        }

        internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
        {
            foreach (GameObject go in AllSceneObjects(includeInactive))
            {
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.mComponents.ToArray())
                {
                    if (!c.mDestroyed && type.IsInstanceOfType(c) && (includeInactive || !(c is Behaviour b) || b.mEnabled))
                        yield return c;
                }
            }
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            if (sMethods.TryGetValue(key, out MethodInfo found)) return found;
            MethodInfo best = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == argCount) { best = m; break; }
                    if (n == 0 && best == null) best = m;
                }
                if (best != null && best.GetParameters().Length == argCount) break;
            }
            sMethods[key] = best;
            return best;
        }

        /// <summary>Sends a message by name; an exception in the receiver is logged, as Unity does.</summary>
        internal static bool Send(Object c, string message, params object[] args)
        {
            if (!(c is MonoBehaviour) && !(c is ScriptableObject)) return false;
            MethodInfo m = FindMethod(c.GetType(), message, args.Length);
            if (m == null) return false;
            object result = Call(c, m, m.GetParameters().Length == 0 ? null : args);
            if (result is IEnumerator routine && c is MonoBehaviour mb && !mb.mDestroyed)
                StartCoroutine(mb, routine);
            return true;
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        // ---- activation ----

        internal static void Awaken(Component c)
        {
            if (!c.mAwoken)
            {
                c.mAwoken = true;
                Guard(c.EngineAwake);
                Send(c, "Awake");
            }
            if (!c.mDestroyed && c.IsLive && !c.mEnableSent)
                Enable(c);
        }

        internal static void Enable(Component c)
        {
            if (c.mEnableSent || !c.mAwoken) return;
            c.mEnableSent = true;
            Guard(c.EngineEnable);
            Send(c, "OnEnable");
        }

        internal static void Disable(Component c)
        {
            if (!c.mEnableSent) return;
            c.mEnableSent = false;
            Guard(c.EngineDisable);
            Send(c, "OnDisable");
        }

        private static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>A template tree (or part of one) joins the scene: its active parts wake up.</summary>
        internal static void EnterScene(GameObject go)
        {
            MarkInScene(go);
            if (go.activeInHierarchy)
            {
                AwakenEarly(go);
                ActivationChanged(go, true);
            }
        }

        /// <summary>
        /// Unity's script execution order: in a tree that joins the scene, scripts marked
        /// [DefaultExecutionOrder(n)] with n below 0 wake (Awake, OnEnable) first, lowest n first.
        /// </summary>
        private static void AwakenEarly(GameObject root)
        {
            var early = new List<(int order, Component c)>();
            foreach (Component c in root.GetComponentsInChildren<Component>())
            {
                var attribute = (DefaultExecutionOrder)Attribute.GetCustomAttribute(c.GetType(), typeof(DefaultExecutionOrder));
                // Only negative execution orders are honoured, and only for waking. Scripts with
                // an order of 0 or above wake in hierarchy and component order, where Unity would
                // also run positive orders after the default ones.
                if (attribute != null && attribute.order < 0) early.Add((attribute.order, c));
            }
            early.Sort((a, b) => a.order.CompareTo(b.order));
            foreach (var e in early)
                if (!e.c.mAwoken && !e.c.mDestroyed && e.c.gameObject.activeInHierarchy) Awaken(e.c);
        }

        private static void MarkInScene(GameObject go)
        {
            go.mInScene = true;
            if (go.transform.mParent == null) AddRoot(go);
            foreach (Transform c in go.transform.mChildren)
                MarkInScene(c.gameObject);
        }

        /// <summary>The object's activeInHierarchy changed: wake/enable or disable its active subtree.</summary>
        internal static void ActivationChanged(GameObject go, bool active)
        {
            if (go.mDestroyed) return;
            if (active)
            {
                if (!go.activeInHierarchy) return;
                foreach (Component c in go.mComponents.ToArray())
                {
                    if (c.mDestroyed) continue;
                    if (!c.mAwoken) Awaken(c);
                    else if (c.IsLive) Enable(c);
                    if (!go.activeInHierarchy) return;
                }
                foreach (Transform child in go.transform.mChildren.ToArray())
                {
                    if (child.gameObject.mActiveSelf) ActivationChanged(child.gameObject, true);
                }
            }
            else
            {
                foreach (Component c in go.mComponents.ToArray())
                {
                    if (c.mDestroyed) continue;
                    Disable(c);
                    if (c is MonoBehaviour mb) StopCoroutines(mb, co => true);
                }
                foreach (Transform child in go.transform.mChildren.ToArray())
                {
                    if (child.gameObject.mActiveSelf) ActivationChanged(child.gameObject, false);
                }
            }
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            foreach (var p in sPendingDestroy)
            {
                if (ReferenceEquals(p.obj, obj)) return;
            }
            sPendingDestroy.Add((obj, Time.sTime + delay));
        }

        internal static void RunPendingDestroys()
        {
            var due = new List<Object>();
            for (int i = 0; i < sPendingDestroy.Count; i++)
            {
                if (sPendingDestroy[i].time <= Time.sTime + 1e-6)
                {
                    due.Add(sPendingDestroy[i].obj);
                    sPendingDestroy.RemoveAt(i--);
                }
            }
            foreach (Object o in due) DestroyNow(o);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.mDestroyed) return;
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
                return;
            }
            if (obj is GameObject go)
            {
                if (go.mInScene && go.activeInHierarchy) ActivationChanged(go, false);
                SendDestroy(go);
                if (go.transform.mParent != null) go.transform.mParent.mChildren.Remove(go.transform);
                else RemoveRoot(go);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                if (c.mEnableSent) Disable(c);
                if (c.mAwoken)
                {
                    Guard(c.EngineDestroy);
                    Send(c, "OnDestroy");
                }
                c.mDestroyed = true;
                if (c is MonoBehaviour mb) { StopCoroutines(mb, co => true); CancelInvoke(mb, null); }
                c.gameObject?.mComponents.Remove(c);
            }
            else
            {
                obj.mDestroyed = true;
            }
        }

        private static void SendDestroy(GameObject go)
        {
            foreach (Component c in go.mComponents.ToArray())
            {
                if (c.mAwoken && !c.mDestroyed)
                {
                    Guard(c.EngineDestroy);
                    Send(c, "OnDestroy");
                }
            }
            foreach (Transform child in go.transform.mChildren.ToArray())
                SendDestroy(child.gameObject);
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.mDestroyed = true;
            foreach (Component c in go.mComponents)
            {
                c.mDestroyed = true;
                if (c is MonoBehaviour mb) { StopCoroutines(mb, co => true); CancelInvoke(mb, null); }
            }
            foreach (Transform child in go.transform.mChildren)
                MarkDestroyed(child.gameObject);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { mOwner = owner };
            co.mStack.Push(routine);
            sCoroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in sCoroutines.ToArray())
            {
                if (co.mOwner == (object)owner && which(co))
                {
                    co.mDone = true;
                    sCoroutines.Remove(co);
                }
            }
        }

        /// <summary>Runs the coroutine until its next yield.</summary>
        private static void Advance(Coroutine co)
        {
            co.mLastFrame = Time.frameCount;
            while (!co.mDone)
            {
                IEnumerator top = co.mStack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                    co.mStack.Clear();
                }
                if (!more)
                {
                    if (co.mStack.Count > 0) co.mStack.Pop();
                    if (co.mStack.Count == 0)
                    {
                        co.mDone = true;
                        sCoroutines.Remove(co);
                    }
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator nested && !(cur is CustomYieldInstruction))
                {
                    co.mStack.Push(nested);
                    continue;
                }
                co.mWait = cur;
                if (cur is WaitForSeconds w) co.mWaitEnd = Time.sTime + w.mSeconds;
                return;
            }
        }

        private static bool Ready(Coroutine co)
        {
            switch (co.mWait)
            {
                case null: return co.mLastFrame < Time.frameCount;
                case WaitForSeconds _: return Time.sTime + 1e-5 >= co.mWaitEnd;
                case WaitForEndOfFrame _: return false;
                case CustomYieldInstruction c: return !c.keepWaiting;
                case AsyncOperation op: return op.isDone;
                case Coroutine other: return other.mDone;
                default: return co.mLastFrame < Time.frameCount;
            }
        }

        internal static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in sCoroutines.ToArray())
            {
                if (co.mDone) continue;
                MonoBehaviour owner = co.mOwner;
                if (owner.mDestroyed) { co.mDone = true; sCoroutines.Remove(co); continue; }
                bool ready = endOfFrame ? co.mWait is WaitForEndOfFrame : Ready(co);
                if (ready) Advance(co);
            }
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            sInvokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.sTime + delay, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            sInvokes.RemoveAll(e => e.owner == (object)owner && (method == null || e.method == method));
        }

        internal static void RunInvokes()
        {
            foreach (InvokeEntry e in sInvokes.ToArray())
            {
                if (!sInvokes.Contains(e)) continue;
                if (e.owner.mDestroyed) { sInvokes.Remove(e); continue; }
                if (e.time > Time.sTime + 1e-5) continue;
                if (e.repeat > 0f) e.time += e.repeat;
                else sInvokes.Remove(e);
                if (!e.owner.isActiveAndEnabled && e.repeat > 0f) continue;
                MethodInfo m = FindMethod(e.owner.GetType(), e.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                else Call(e.owner, m, null);
            }
        }

        // ---- frame phases ----

        internal static void RunStarts()
        {
            foreach (Component c in AllComponents())
                StartIfNeeded(c);
        }

        private static void StartIfNeeded(Component c)
        {
            if (c.mStarted || !c.mAwoken || !c.IsLive) return;
            c.mStarted = true;
            Send(c, "Start");
        }

        internal static void RunUpdate(string message)
        {
            // Start, Update and the other per-frame messages go out in hierarchy and component
            // order. Unity sorts them by script execution order, which this stub ignores.
            foreach (Component c in AllComponents())
            {
                if (!c.IsLive) continue;
                StartIfNeeded(c);
                if (!c.IsLive) continue;
                if (message == "Update") Guard(c.EngineUpdate);
                Send(c, message);
            }
        }

        internal static void RunPendingOps()
        {
            foreach (var p in sPendingOps.ToArray())
            {
                if (p.op.mStartFrame >= Time.frameCount) continue;
                bool ready;
                try { ready = p.ready(); }
                catch (Exception e) { Debug.LogException(e); ready = true; }
                if (ready)
                {
                    sPendingOps.Remove(p);
                    p.op.Finish();
                }
            }
        }

        internal static void Broadcast(string message, params object[] args)
        {
            foreach (Component c in AllComponents())
            {
                if (c.IsLive) Send(c, message, args);
            }
        }

        internal static void Clear()
        {
            foreach (GameObject go in RootsSnapshot())
                DestroyNow(go);
            sRoots.Clear();
            sCoroutines.Clear();
            sInvokes.Clear();
            sPendingDestroy.Clear();
            sPendingOps.Clear();
        }
    }
}
