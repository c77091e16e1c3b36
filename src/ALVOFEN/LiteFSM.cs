/*
 * Callers register states, then call ChangeState at least once; Update does nothing while no state
 * is current. Each state carries its own timers and callbacks, and the machine only moves
 * CurrentState between them.
 */
using System;
using System.Collections.Generic;

namespace ALVOFEN
{
    /// <summary>
    /// 轻量有限状态机：按名字登记状态，切换时先退出旧状态再进入新状态，Update推进当前状态。
    /// </summary>
    public class LiteFSM
    {
        private Dictionary<string, LiteFSMState> mStates = new Dictionary<string, LiteFSMState>();

        public LiteFSMState CurrentState { get; private set; }

        public LiteFSMState AddState(string name, Action<LiteFSMState> onUpdate)
        {
            LiteFSMState state = new LiteFSMState();
            state.Name = name;
            state.OnUpdate = onUpdate;
            return AddState(state);
        }

        public LiteFSMState AddState(LiteFSMState state)
        {
            state.Performer = this;
            // The indexer replaces an existing state of the same name without calling its exit. If
            // that state was current, CurrentState still points at the replaced object.
            mStates[state.Name] = state;
            return state;
        }

        public void ChangeState(string name)
        {
            // An unknown name throws KeyNotFoundException before anything else happens, so a
            // failed change leaves the current state running.
            LiteFSMState next = mStates[name];
            LiteFSMState last = CurrentState;
            if (last != null)
            {
                if (last.OnExit != null) last.OnExit(last);
                last.OnNotifyExit();
            }
            // Re-entering the current state still runs its exit, resets its timers and runs its
            // enter.
            next.LastState = last != null ? last.Name : null;
            next.TickTime = 0;
            next.DeltaTime = 0;
            next.LoopTimes = 0;
            CurrentState = next;
            if (next.OnEnter != null) next.OnEnter(next);
            next.OnNotifyEnter();
        }

        public void Update(float deltaTime)
        {
            LiteFSMState state = CurrentState;
            if (state == null) return;
            state.DeltaTime = deltaTime;
            state.TickTime += deltaTime;
            // LoopTimes counts Update calls since the last entry. After three updates of 0.02,
            // TickTime is 0.06 and LoopTimes is 3.
            state.LoopTimes++;
            if (state.OnUpdate != null) state.OnUpdate(state);
            state.OnNotifyUpdate();
        }
    }
}
