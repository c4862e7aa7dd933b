#region StateMachines
namespace StateMachines
{
    /// <summary>
    /// Contract for one state of a StateMachine, which calls Enter, then Update each frame, then
    /// Exit.
    /// </summary>
    public partial interface IState
    {
        #region 下一個Transition
        /// <summary>
        /// State to move to next; the machine reads it to pick the following state.
        /// </summary>
        IState NexState
        {
            get;
        }
        #endregion

        #region 進入狀態
        /// <summary>
        /// 進入狀態
        /// </summary>
        /// <param name="stateMachine">擁有IState狀態的狀態機,可透過StateMachine取得狀態機其他IState的狀態來做相關判斷</param>
        void EnterState(StateMachine stateMachine);
        /// <summary>
        /// 進入狀態
        /// </summary>
        /// <param name="lastState">上一個狀態的IState</param>
        /// <param name="stateMachine">擁有IState狀態的狀態機,可透過StateMachine取得狀態機其他IState的狀態來做相關判斷</param>
        void EnterState(IState lastState, StateMachine stateMachine);
        #endregion

        #region 狀態更新
        /// <summary>
        /// 狀態更新
        /// </summary>
        /// <param name="deltaTime">Time.deltaTime</param>
        void UpdateState(float deltaTime);
        #endregion

        #region 離開狀態
        /// <summary>
        /// 離開狀態
        /// </summary>
        void ExitState();

        #endregion
    }
}
#endregion
