/*
 * Base state machine: it holds the current and previous state and swaps them on request. A state
 * asks to leave by passing itself to ChangeState, and the machine then takes its NexState.
 */
using UnityEngine;

namespace StateMachines
{
    public class StateMachine
    {
        public StateMachine()
        {

        }

        private IState mLastState;
        private IState mCurrentState;
        internal void StartStateMachine(IState startState)
        {
            if (startState != null)
            {
                mCurrentState = startState;
                mCurrentState.EnterState(this);
            }
        }

        /// <summary>
        /// Only the current state can trigger a transition. NexState is read once, because several
        /// states build a new instance on each read. The old state exits before the new one enters
        /// with the old one as lastState. A null NexState leaves everything unchanged and returns
        /// false.
        /// </summary>
        internal virtual bool ChangeState(IState fromState)
        {
            if (fromState != null && mCurrentState != null && fromState.Equals(mCurrentState))
            {
                IState nextState = mCurrentState.NexState;
                Debug.Log("状态由" + fromState.GetType() + "切换到" + (nextState != null ? nextState.GetType().ToString() : "null"));
                if (nextState != null)
                {
                    if (mCurrentState != null)
                    {
                        mCurrentState.ExitState();
                    }

                    mLastState = mCurrentState;
                    mCurrentState = nextState;

                    nextState.EnterState(mLastState, this);
                    return true;
                }

                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        internal virtual void Update(float deltaTime)
        {
            if (mCurrentState != null)
            {
                mCurrentState.UpdateState(deltaTime);
            }
        }

        /// <summary>
        /// Requires a started machine, because the current state is dereferenced without a null
        /// check.
        /// </summary>
        protected void CloseMachine()
        {
            mCurrentState.ExitState();
            mLastState = null;
            mCurrentState = null;
        }
    }
}
