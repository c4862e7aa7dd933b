/// <summary>
/// Daily task that adds up Event_DoubleScore values in nowEvent and calls ReacheITask when the sum
/// is at least the target kept in taskEvent.
/// </summary>
public class Task_DoubleScore : ATask_Daily
{
    public Task_DoubleScore()
        : base()
    {
    }

    public override void InitTask(int id, System.Collections.Generic.List<IReward> aRewards, IEvent _nowevent, IEvent aEvent, TaskClearType clearType, string aDescription, string aTaskName)
    {
        base.InitTask(id, aRewards, _nowevent, aEvent, clearType, aDescription, aTaskName);
    }

    public override void CompareIEvent(IEvent aTaskEvent)
    {
        if (aTaskEvent is Event_DoubleScore)
        {
            this.nowEvent = new Event_DoubleScore(this.nowEvent.EventValue + aTaskEvent.EventValue);
            if (this.nowEvent.EventValue >= this.taskEvent.EventValue)
            {
                this.ReacheITask();
            }
            base.CompareIEvent(aTaskEvent);
        }
    }

    /// <summary>
    /// A reset happens only when the task's clear type is RoundClear. Otherwise nowEvent keeps its
    /// accumulated value across calls.
    /// </summary>
    public override void ClearRecord()
    {
        if (this.TaskClearType == TaskClearType.RoundClear)
        {
            this.nowEvent = new Event_DoubleScore(0);
        }
    }
}
