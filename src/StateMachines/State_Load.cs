/*
 * First top-level state. It registers every achievement task, sends each task event type once,
 * builds a preview texture for every plane, and then moves to the lobby, which opens on its main
 * screen.
 */
using UnityEngine;
using StateMachines.Lobby;
using StateMachines;


namespace StateMachines
{
    class State_Load : AState
    {
        public State_Load()
        {
        }

        public override IState NexState
        {
            get
            {
                return new StateMachines.State_Lobby(true);
            }
        }

        public override void ExitState()
        {
        }

        public override void InitState()
        {
            //构造任务
            int[] tasks = TableManager.Instance.GetTableIDs(Tables.Achievement);
            // Tasks must be registered before the events below, because UpdateManagerTask reaches
            // only registered tasks. Each event type is sent with 0.
            foreach(int item in tasks)
            {
                Manager_DailyTask.Instance().AddTask(item, Config_Task.Instance().LoadTask(item));
            }
            Manager_DailyTask.Instance().UpdateManagerTask(new Event_TotalScoreGet(0));
            Manager_DailyTask.Instance().UpdateManagerTask(new Event_CollecDesignatedProp(0));
            Manager_DailyTask.Instance().UpdateManagerTask(new Event_CollecSpecialProp(0));
            Manager_DailyTask.Instance().UpdateManagerTask(new Event_DestroyObstacle(0));
            Manager_DailyTask.Instance().UpdateManagerTask(new Event_GameCountAdd(0));
            Manager_DailyTask.Instance().UpdateManagerTask(new Event_RoundScoreGet(0));
            Manager_DailyTask.Instance().UpdateManagerTask(new Event_StrengthenPower(0));
            Manager_DailyTask.Instance().UpdateManagerTask(new Event_StrengthenSpeed(0));
            int[] planes = TableManager.Instance.GetTableIDs(Tables.Plane);
            foreach (int item in planes)
            {
                ManagerChoice_Scene.Instance.CreatPlayerRawTexture(item);
            }
            // Runs at the end of InitState, after all setup, and moves to State_Lobby(true).
            stateMachine.ChangeState(this);
        }

        public override void UpdateState(float deltaTime)
        {


        }
    }
}
