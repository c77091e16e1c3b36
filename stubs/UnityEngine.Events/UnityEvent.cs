// Stand-in for Unity's UnityEngine.Events: UnityAction delegates and UnityEvent with listeners added in code
// (no persistent, inspector-set listeners).
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        public abstract void RemoveAllListeners();
    }

    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> mCalls = new List<UnityAction>();

        public void AddListener(UnityAction call) { mCalls.Add(call); }

        public void RemoveListener(UnityAction call) { mCalls.Remove(call); }

        public override void RemoveAllListeners() { mCalls.Clear(); }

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

        public void AddListener(UnityAction<T0> call) { mCalls.Add(call); }

        public void RemoveListener(UnityAction<T0> call) { mCalls.Remove(call); }

        public override void RemoveAllListeners() { mCalls.Clear(); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in mCalls.ToArray())
            {
                call(arg0);
            }
        }
    }
}
