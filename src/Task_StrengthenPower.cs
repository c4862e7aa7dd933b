/// <summary>
/// Daily task that adds up Event_StrengthenPower values in nowEvent and calls ReacheITask once the
/// sum reaches taskEvent's target. RoundClear tasks restart from zero on ClearRecord.
/// </summary>
public class Task_StrengthenPower : ATask_Daily
{
    public Task_StrengthenPower()
        : base()
    {
    }

    public override void InitTask(int id, System.Collections.Generic.List<IReward> aRewards, IEvent _nowevent, IEvent aEvent, TaskClearType clearType, string aDescription, string aTaskName)
    {
        base.InitTask(id, aRewards, _nowevent, aEvent, clearType, aDescription, aTaskName);
    }

    public override void CompareIEvent(IEvent aTaskEvent)
    {
        if (aTaskEvent is Event_StrengthenPower)
        {
            // nowEvent must already be set, presumably through InitTask, because its EventValue is
            // read before the new value is added.
            this.nowEvent = new Event_StrengthenPower(this.nowEvent.EventValue + aTaskEvent.EventValue);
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
            this.nowEvent = new Event_StrengthenPower(0);
        }
    }
}
