/*
 * Nested lobby machine: CloseState ends it and invokes the owner's callback.
 */
using UnityEngine;


namespace StateMachines.Lobby
{
    public class LobbyMachine : StateMachine
    {
        private GameEvent StateOver;

        /// <summary>
        /// 构造大厅状态机
        /// </summary>
        /// <param name="onStateOver">状态机业务执行结束后的回调</param>
        internal LobbyMachine(GameEvent onStateOver)
        {
            StateOver = onStateOver;
        }

        /// <summary>
        /// Requires a started machine, because CloseMachine calls ExitState on the current state.
        /// The callback is not cleared, so it fires on every call.
        /// </summary>
        public void CloseState()
        {
            CloseMachine();
            if (StateOver != null)
            {
                StateOver();
            }
        }

        internal void StartState(ALobbyState state)
        {
            StartStateMachine(state);
        }
    }
}
