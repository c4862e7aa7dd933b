/*
 * Runs active play: it opens the game UIs and starts the game. When Manager_Game reports the round
 * is over, it picks the next state and transitions.
 */
using UnityEngine;

namespace StateMachines.Game
{
    class Game_Play : AGameState
    {
        private IState next;
        public Game_Play()
        {

        }

        public override IState NexState
        {
            get
            {
                return next;
            }
        }

        private GameMachine GameMachine
        {
            get
            {
                return (GameMachine)stateMachine;
            }
        }

        public override void ExitState()
        {
            UIManager.Instance.CloseUI("UI_Sight");
        }

        /// <summary>
        /// gameOver must be set before Start_Game so the end of the round reaches RoundOver.
        /// </summary>
        public override void InitState()
        {
            UIManager.Instance.GetUI("UI_Game");
            UIManager.Instance.GetUI("UI_Sight");
            UIManager.Instance.GetUI("UI_Buffer",true);
            Manager_Game.Instance.gameOver = RoundOver;
            Debug.Log("StartGame");
            Manager_Game.Instance.Start_Game();
        }

        public override void UpdateState(float deltaTime)
        {

        }

        /// <summary>
        /// A player who has already been revived goes to Game_Finish; otherwise Game_Reborn offers
        /// a revive. next is set before ChangeState because ChangeState reads NexState.
        /// </summary>
        void RoundOver()
        {
           
            if(Manager_Game.Instance.GetIsReborened)
            {
                next = new Game_Finish();
                GameMachine.ChangeState(this);
            }
            else
            {
                next = new Game_Reborn();
                GameMachine.ChangeState(this);
            }
        }

    }
}
