// Stand-in for Unity's UnityEngine.Events: UnityAction delegates and UnityEvent with listeners added in code
// (no persistent, inspector-set listeners).
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
    }

    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> mCalls = new List<UnityAction>();

        public void AddListener(UnityAction call) { mCalls.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in mCalls.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<UnityAction<T0>> mCalls = new List<UnityAction<T0>>();

        /// <summary>
        /// UnityEvent&lt;T0&gt; has no AddListener here, unlike Unity's, so this Invoke never finds
        /// a listener to call.
        /// </summary>
        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in mCalls.ToArray())
            {
                call(arg0);
            }
        }
    }
}
