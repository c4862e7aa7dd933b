using UnityEngine;
/// <summary>
/// How often a task's record is reset: NeverClear keeps it for good, RoundClear resets it each
/// round.
/// </summary>
public enum TaskClearType
{
    None,
    NeverClear,
    RoundClear,

}
public enum TaskEventType
{
    None,

    /// <summary>
    /// Entries marked e in their comment are event types already raised; DoubleScore carries no
    /// such mark.
    /// </summary>
    TotalScoreGet,//累計獲得分數e
    RoundScoreGet,//單局獲得分數e
    GameCountAdd,//N場比賽次數e
    StrengthenPower,//強化力量等級e
    StrengthenSpeed,//強化速度等級e
    CollecDesignatedProp,//撿取指定道具e
    DestroyObstacle,//破壞障礙數e
    CollecSpecialProp,//獲得特殊道具(集次數)e
    RebornOnce,//重生N次（一次遊戲途中全部失敗後）(次數)e
    DoubleScore,//獲得雙倍分數次數(次數)
}
