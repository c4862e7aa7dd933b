/*
 * Ends a round: it banks the score as gold, reports the round to the daily tasks, and opens the
 * result, strengthen and buffer UIs. Its NexState is null, so ChangeState never leaves it.
 * Instead, each UI choice closes its windows and calls one GameMachine exit.
 */
using UnityEngine;


namespace StateMachines.Game
{
    class Game_Finish : AGameState
    {
        private UI_Finish uiRoot;

        public Game_Finish()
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
                return null;
            }
        }

        public override void ExitState()
        {
            UIManager.Instance.CloseUI("UI_Finish");
            UIManager.Instance.CloseUI("UI_Strengthen");
        }

        /// <summary>
        /// The gold increase uses the round score. For example, Score 120 and Gold 300 give 420.
        /// The same score is sent as a total-score event and as a round-score event, along with one
        /// game-count event.
        /// </summary>
        public override void InitState()
        {
            UIManager.Instance.CloseUI("UI_Game");
            GameSave.Instance().Gold += GameSave.Instance().Score;
            Manager_DailyTask.Instance().UpdateManagerTask(new Event_TotalScoreGet(GameSave.Instance().Score));
            Manager_DailyTask.Instance().UpdateManagerTask(new Event_GameCountAdd(1));
            Manager_DailyTask.Instance().UpdateManagerTask(new Event_RoundScoreGet(GameSave.Instance().Score));
            uiRoot = (UI_Finish)UIManager.Instance.GetUI("UI_Finish");
            uiRoot.returnHome = ReturnHome;
            uiRoot.reStart = MoreOnce;
            uiRoot.returnChoice = GoChoice;
            UI_Strengthen UI = (UI_Strengthen)UIManager.Instance.GetUI("UI_Strengthen",true);
            UI.onClose = ReturnHome;
            UI.Init(OnDoubleScoreClick, false);
            UIManager.Instance.GetUI("UI_Buffer", true);
            AndroidSDK.Instance.Rate(RateCallBack, false);
        }
        void OnDoubleScoreClick()
        {
           
        }
        /// <summary>
        /// Polls Manager_Game's flag. When it is set, it shows the tip once and clears the flag,
        /// and closing the tip plays the choice button effect.
        /// </summary>
        public override void UpdateState(float deltaTime)
        {
            if(Manager_Game.Instance.GetLockedPlane)
            {
                UI_Tip _uiTip = (UI_Tip)UIManager.Instance.GetUI("UI_Tip", true);
                _uiTip.onClose = uiRoot.PlayChoiceButtonEffect;
                Manager_Game.Instance.GetLockedPlane = false;
            }
        }

        /// <summary>
        /// ExitState is called here directly because leaving happens through a GameMachine
        /// callback, not through ChangeState.
        /// </summary>
        public void ReturnHome()
        {
            ExitState();
            GameMachine.StateOver();
        }
        public void MoreOnce()
        {
            ExitState();
            GameMachine.ReStart();
            
        }
        public void GoChoice()
        {
            ExitState();
            GameMachine.GoChoice();
        }

        void RateCallBack(bool flag)
        {
             
        }
    }

}
