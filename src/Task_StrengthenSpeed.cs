/// <summary>
/// Daily task that adds up Event_StrengthenSpeed values in nowEvent against the target in taskEvent
/// and calls ReacheITask when the total gets there.
/// </summary>
public class Task_StrengthenSpeed : ATask_Daily
{
    public Task_StrengthenSpeed()
        : base()
    {
    }

    public override void InitTask(int id, System.Collections.Generic.List<IReward> aRewards, IEvent _nowevent, IEvent aEvent, TaskClearType clearType, string aDescription, string aTaskName)
    {
        base.InitTask(id, aRewards, _nowevent, aEvent, clearType, aDescription, aTaskName);
    }

    public override void CompareIEvent(IEvent aTaskEvent)
    {
        if (aTaskEvent is Event_StrengthenSpeed)
        {
            this.nowEvent = new Event_StrengthenSpeed(this.nowEvent.EventValue + aTaskEvent.EventValue);
            if (this.nowEvent.EventValue >= this.taskEvent.EventValue)
            {
                this.ReacheITask();
            }
            // The base handler runs after the threshold check, and it runs for every matching
            // event whether or not the target was reached.
            base.CompareIEvent(aTaskEvent);
        }
    }

    public override void ClearRecord()
    {
        if (this.TaskClearType == TaskClearType.RoundClear)
        {
            this.nowEvent = new Event_StrengthenSpeed(0);
        }
    }
}
