/*
 * Offers a revive after a round ends. Accepting returns to a new Game_Play, and declining goes to
 * Game_Finish.
 */
using UnityEngine;

namespace StateMachines.Game
{
    class Game_Reborn : AGameState
    {
        private IState next;
        private UI_Reborn uiRoot;

        public Game_Reborn()
        {

        }
        private GameMachine GameMachine
        {
            get
            {
                return (GameMachine)stateMachine;
            }
        }

        public override IState NexState
        {
            get
            {
                return next;
            }
        }

        public override void ExitState()
        {
            UIManager.Instance.CloseUI("UI_Reborn");
        }

        public override void InitState()
        {
            uiRoot = (UI_Reborn)UIManager.Instance.GetUI("UI_Reborn");
            uiRoot.reborn = ReturnGame;
            uiRoot.noReborn = NoReturnGame;
        }

        public override void UpdateState(float deltaTime)
        {

        }

        /// <summary>
        /// next is assigned first because ChangeState reads NexState. The player is revived before
        /// Game_Play is entered, and the joystick is reset afterwards.
        /// </summary>
        public void ReturnGame()
        {
            next = new Game_Play();
            Manager_Game.Instance.ReBornPlayer();
            stateMachine.ChangeState(this);
            Joystick.Instance.Reborn();
        }
        public void NoReturnGame()
        {
            next = new Game_Finish();
            stateMachine.ChangeState(this);
        }

    }
}
