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

        /// <summary>
        /// This only compares the strings. Unity logs an error when the tag is not defined in the
        /// project.
        /// </summary>
        public bool CompareTag(string tag) => mGameObject.tag == tag;

        public T GetComponent<T>() => mGameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => mGameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => mGameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => mGameObject.GetComponentInParent<T>();
        public T GetComponentInParent<T>(bool includeInactive) => mGameObject.GetComponentInParent<T>(includeInactive);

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
            return Engine.StartCoroutine(this, routine);
        }

        private bool IsCoroutineHost() => !mDestroyed && mGameObject != null && (!mGameObject.mInScene || mGameObject.activeInHierarchy);

        // ---- Invoke ----

        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);

        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour mOwner;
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

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool mIsDone;
        internal int mStartFrame;

        public AsyncOperation() { mStartFrame = Time.frameCount; }

        public bool isDone => mIsDone;

        public bool allowSceneActivation { get; set; } = true;

        private Action<AsyncOperation> mCompleted;

        internal void Finish()
        {
            if (mIsDone) return;
            mIsDone = true;
            mCompleted?.Invoke(this);
        }
    }
}
