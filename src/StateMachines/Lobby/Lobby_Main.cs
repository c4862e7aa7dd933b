/*
 * Main lobby screen: it resets the game, then either leaves the lobby to play or moves to the
 * plane-choice screen.
 */
using UnityEngine;

namespace StateMachines.Lobby
{
    class Lobby_Main : ALobbyState
    {
        UI_Lobby uiRoot;
        public Lobby_Main()
        {

        }

        public override IState NexState
        {
            get
            {
                return new Lobby_Choice();
            }
        }

        public override void ExitState()
        {
            UIManager.Instance.CloseUI("UI_Lobby");
        }

        public override void InitState()
        {
            Manager_Game.Instance.NewGame();
            uiRoot = (UI_Lobby)UIManager.Instance.GetUI("UI_Lobby");
            UIManager.Instance.GetUI("UI_Buffer", true);
            uiRoot.startGame = OnPlayGame;
            uiRoot.startChoice = OnChoice;
        }

        public override void UpdateState(float deltaTime)
        {
           
        }
        /// <summary>
        /// Closing the whole lobby machine runs this state's ExitState, then State_Lobby's
        /// callback, which moves the outer machine to State_Game.
        /// </summary>
        void OnPlayGame()
        {
            ((LobbyMachine)stateMachine).CloseState();
        }
        void OnChoice()
        {
            
            stateMachine.ChangeState(this);
        }
    }
}
