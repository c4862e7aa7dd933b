/*
 * Base for StateMachine states: EnterState stores the machine, and in one overload the previous
 * state, then calls InitState; subclasses supply the next state, per-frame update and exit.
 */
using UnityEngine;

namespace StateMachines
{
    public partial interface IState
    {
        void InitState();
    }

    internal abstract class AState : IState
    {
        private AState lastState;
        protected StateMachine stateMachine;
        public abstract IState NexState { get; }

        public void EnterState(StateMachine stateMachine)
        {
            this.stateMachine = stateMachine;
            InitState();
        }

        public void EnterState(IState lastState, StateMachine stateMachine)
        {
            // An IState not derived from AState throws InvalidCastException here; null is kept.
            this.lastState = (AState)lastState;
            EnterState(stateMachine);
        }

        public abstract void InitState();

        public abstract void UpdateState(float deltaTime);

        public abstract void ExitState();

        protected AState()
        {

        }
    }
}
