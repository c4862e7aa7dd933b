/*
 * Top-level lobby state that wraps a nested LobbyMachine. When that machine closes, this state
 * moves to State_Game.
 */
using UnityEngine;
using StateMachines.Lobby;


namespace StateMachines
{
    class State_Lobby : AState
    {
        LobbyMachine lobbyMachine;
        ALobbyState lobbyMachineStartState;
        /// <summary>
        /// true opens on the main lobby screen, and false opens on the plane choice.
        /// </summary>
        public State_Lobby(bool openMain)
        {
            if (openMain)
            {
                lobbyMachineStartState = new Lobby_Main();
            }
            else
            {
                lobbyMachineStartState = new Lobby_Choice();
            }
        }

        public override IState NexState
        {
            get
            {
                return new State_Game();
            }
        }

        public override void ExitState()
        {

        }

        /// <summary>
        /// A new LobbyMachine is built on every entry, with OnPlayGame as its close callback.
        /// </summary>
        public override void InitState()
        {
            lobbyMachine = new LobbyMachine(OnPlayGame);
            lobbyMachine.StartState(lobbyMachineStartState);
        }

        public override void UpdateState(float deltaTime)
        {
        }
        void OnPlayGame()
        {
            stateMachine.ChangeState(this);
        }
    }
}
