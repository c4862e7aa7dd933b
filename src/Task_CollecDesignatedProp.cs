/// <summary>
/// Daily task that adds up the values of incoming Event_CollecDesignatedProp events in nowEvent and
/// calls ReacheITask once the running total reaches the target held in taskEvent.
/// </summary>
public class Task_CollecDesignatedProp : ATask_Daily
{
    public Task_CollecDesignatedProp()
        : base()
    {
    }

    public override void InitTask(int id, System.Collections.Generic.List<IReward> aRewards, IEvent _nowevent, IEvent aEvent, TaskClearType clearType, string aDescription, string aTaskName)
    {
        base.InitTask(id, aRewards, _nowevent, aEvent, clearType, aDescription, aTaskName);
    }

    public override void CompareIEvent(IEvent aTaskEvent)
    {
        if (aTaskEvent is Event_CollecDesignatedProp)
        {
            // The total is kept by replacing nowEvent with a new event. For example, 2 already
            // held plus 3 received gives 5, and with a target of 5 the check below passes.
            this.nowEvent = new Event_CollecDesignatedProp(this.nowEvent.EventValue + aTaskEvent.EventValue);
            if (this.nowEvent.EventValue >= this.taskEvent.EventValue)
            {
                this.ReacheITask();
            }
            base.CompareIEvent(aTaskEvent);
        }
    }

    public override void ClearRecord()
    {
        if (this.TaskClearType == TaskClearType.RoundClear)
        {
            this.nowEvent = new Event_CollecDesignatedProp(0);
        }
    }
}
