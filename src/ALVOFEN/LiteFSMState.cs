/*
 * Holds one state's data for a LiteFSM: a name, timing and loop counters, callback delegates, and
 * virtual notify hooks that do nothing unless a subclass overrides them.
 */
using System;

namespace ALVOFEN
{
    public class LiteFSMState
    {
        public string Name;

        public string LastState;

        public float TickTime;

        public float DeltaTime;

        public int LoopTimes;

        public LiteFSM Performer;

        public Action<LiteFSMState> OnUpdate;

        public Action<LiteFSMState> OnEnter;

        public Action<LiteFSMState> OnExit;

        /// <summary>
        /// Default body is empty.
        /// </summary>
        public virtual void OnNotifyUpdate()
        {
        }

        public virtual void OnNotifyEnter()
        {
        }

        public virtual void OnNotifyExit()
        {
        }
    }
}
