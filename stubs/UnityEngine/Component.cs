// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (coroutines, Invoke), run by the frame
// step in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject mGameObject;
        internal bool mAwoken;
        internal bool mStarted;
        internal bool mEnableSent;

        public GameObject gameObject => mGameObject;

        public Transform transform => mGameObject?.mTransform;

        public override string name
        {
            get { return mGameObject != null ? mGameObject.name : base.name; }
            set { if (mGameObject != null) mGameObject.name = value; else base.name = value; }
        }

        public string tag
        {
            get { return mGameObject.tag; }
            set { mGameObject.tag = value; }
        }

        public bool CompareTag(string tag) => mGameObject.tag == tag;

        public T GetComponent<T>() => mGameObject.GetComponent<T>();
        public Component GetComponent(Type type) => mGameObject.GetComponent(type);
        public Component GetComponent(string type) => mGameObject.GetComponent(type);
        public bool TryGetComponent<T>(out T component) => mGameObject.TryGetComponent(out component);
        public T[] GetComponents<T>() => mGameObject.GetComponents<T>();
        public Component[] GetComponents(Type type) => mGameObject.GetComponents(type);
        public void GetComponents<T>(List<T> results) => mGameObject.GetComponents(results);
        public T GetComponentInChildren<T>() => mGameObject.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => mGameObject.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type type) => mGameObject.GetComponentInChildren(type);
        public T[] GetComponentsInChildren<T>() => mGameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => mGameObject.GetComponentsInChildren<T>(includeInactive);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) => mGameObject.GetComponentsInChildren(includeInactive, results);
        public void GetComponentsInChildren<T>(List<T> results) => mGameObject.GetComponentsInChildren(results);
        public T GetComponentInParent<T>() => mGameObject.GetComponentInParent<T>();
        public T GetComponentInParent<T>(bool includeInactive) => mGameObject.GetComponentInParent<T>(includeInactive);
        public Component GetComponentInParent(Type type) => mGameObject.GetComponentInParent(type);
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => mGameObject.GetComponentsInParent<T>(includeInactive);

        public void SendMessage(string methodName) => mGameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => mGameObject.SendMessage(methodName, value);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => mGameObject.SendMessage(methodName, value, options);
        public void SendMessage(string methodName, SendMessageOptions options) => mGameObject.SendMessage(methodName, options);
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
            => mGameObject.BroadcastMessage(methodName, parameter, options);

        /// <summary>Engine-side hooks of the built-in components (Animator, AudioSource, ...).</summary>
        internal virtual void EngineAwake() { }
        internal virtual void EngineEnable() { }
        internal virtual void EngineDisable() { }
        internal virtual void EngineUpdate() { }
        internal virtual void EngineDestroy() { }

        /// <summary>Whether the engine sends messages/updates to it: enabled (for a Behaviour) and active.</summary>
        internal virtual bool IsLive => !mDestroyed && mGameObject != null && mGameObject.mInScene && mGameObject.activeInHierarchy;
    }

    public class Behaviour : Component
    {
        internal bool mEnabled = true;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value) return;
                mEnabled = value;
                if (mGameObject != null && mGameObject.mInScene && mGameObject.activeInHierarchy && !mDestroyed)
                {
                    if (value) Engine.Enable(this);
                    else Engine.Disable(this);
                }
            }
        }

        public bool isActiveAndEnabled => mEnabled && IsLive;

        internal override bool IsLive => mEnabled && base.IsLive;
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout { get; set; } = true;

        public static void print(object message) => Debug.Log(message);

        // ---- coroutines ----

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
                throw new NullReferenceException("routine is null");
            if (!IsCoroutineHost())
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Engine.FindMethod(GetType(), methodName, value == null ? 0 : 1);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine = (IEnumerator)m.Invoke(this, value == null ? null : new[] { value });
            if (!IsCoroutineHost()) return null;
            return Engine.StartCoroutine(this, routine, methodName);
        }

        private bool IsCoroutineHost() => !mDestroyed && mGameObject != null && (!mGameObject.mInScene || mGameObject.activeInHierarchy);

        public void StopCoroutine(Coroutine routine) => Engine.StopCoroutines(this, c => c == routine);

        public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutines(this, c => c.mRoot == routine);

        public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, c => c.mMethodName == methodName);

        public void StopAllCoroutines() => Engine.StopCoroutines(this, c => true);

        // ---- Invoke ----

        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);

        public void CancelInvoke() => Engine.CancelInvoke(this, null);

        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);

        public bool IsInvoking() => Engine.IsInvoking(this, null);

        public bool IsInvoking(string methodName) => Engine.IsInvoking(this, methodName);
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour mOwner;
        internal IEnumerator mRoot;
        internal string mMethodName;
        internal readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        internal object mWait;
        internal double mWaitEnd;
        internal int mLastFrame = -1;
        internal bool mDone;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float mSeconds;

        public WaitForSeconds(float seconds) { mSeconds = seconds; }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private double mWaitUntil = -1;

        public WaitForSecondsRealtime(float time) { waitTime = time; }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get
            {
                if (mWaitUntil < 0) mWaitUntil = Time.sUnscaledTime + waitTime;
                if (Time.sUnscaledTime + 1e-5 < mWaitUntil) return true;
                mWaitUntil = -1;
                return false;
            }
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> mPredicate;

        public WaitUntil(Func<bool> predicate) { mPredicate = predicate; }

        public override bool keepWaiting => !mPredicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> mPredicate;

        public WaitWhile(Func<bool> predicate) { mPredicate = predicate; }

        public override bool keepWaiting => mPredicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool mIsDone;
        internal float mProgress;
        internal int mStartFrame;
        internal Action mOnComplete;

        public AsyncOperation() { mStartFrame = Time.frameCount; }

        public bool isDone => mIsDone;

        public float progress => mIsDone ? 1f : mProgress;

        public int priority { get; set; }

        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (mIsDone) value(this);
                else mCompleted += value;
            }
            remove { mCompleted -= value; }
        }

        private Action<AsyncOperation> mCompleted;

        internal void Finish()
        {
            if (mIsDone) return;
            mIsDone = true;
            mProgress = 1f;
            mCompleted?.Invoke(this);
        }
    }
}
