/*
 * Shows the plane-choice screen with its camera rendering. Its exit callback transitions to a new
 * Lobby_Main.
 */
using UnityEngine;

namespace StateMachines.Lobby
{
    class Lobby_Choice : ALobbyState
    {
        UI_Choice ui;
        public Lobby_Choice()
        {

        }

        public override IState NexState
        {
            get
            {
                return new Lobby_Main();
            }
        }

        public override void ExitState()
        {
            UIManager.Instance.CloseUI("UI_Choice");
            ManagerChoice_Scene.Instance.SetCameraRender(false);
        }

        /// <summary>
        /// Turns camera rendering on here and off in ExitState, so the two always appear as a pair
        /// around this state.
        /// </summary>
        public override void InitState()
        {
            ManagerChoice_Scene.Instance.SetCameraRender(true);
            ui = (UI_Choice)UIManager.Instance.GetUI("UI_Choice");
            UIManager.Instance.GetUI("UI_Buffer", true);
            ui.Init(OnExit);
        }

        public override void UpdateState(float deltaTime)
        {
        }
        void OnExit()
        {
            Debug.Log("退出0-----------------");
            stateMachine.ChangeState(this);
        }

    }
}
