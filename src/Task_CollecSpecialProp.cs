/// <summary>
/// Daily task that counts Event_CollecSpecialProp values toward the target in taskEvent, calling
/// ReacheITask when the summed progress in nowEvent gets there.
/// </summary>
public class Task_CollecSpecialProp : ATask_Daily
{
    public Task_CollecSpecialProp()
        : base()
    {
    }

    public override void InitTask(int id, System.Collections.Generic.List<IReward> aRewards, IEvent _nowevent, IEvent aEvent, TaskClearType clearType, string aDescription, string aTaskName)
    {
        base.InitTask(id, aRewards, _nowevent, aEvent, clearType, aDescription, aTaskName);
    }

    public override void CompareIEvent(IEvent aTaskEvent)
    {
        // Events of any other type are ignored entirely, so base.CompareIEvent is called only for
        // matching events.
        if (aTaskEvent is Event_CollecSpecialProp)
        {
            this.nowEvent = new Event_CollecSpecialProp(this.nowEvent.EventValue + aTaskEvent.EventValue);
            if (this.nowEvent.EventValue >= this.taskEvent.EventValue)
            {
                this.ReacheITask();
            }
            base.CompareIEvent(aTaskEvent);
        }
    }

    public override void ClearRecord()
    {
        // Progress returns to zero only for RoundClear tasks, and other clear types keep their
        // total.
        if (this.TaskClearType == TaskClearType.RoundClear)
        {
            this.nowEvent = new Event_CollecSpecialProp(0);
        }
    }
}
