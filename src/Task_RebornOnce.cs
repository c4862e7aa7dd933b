/// <summary>
/// Daily task that adds the values of Event_RebornOnce events to the progress held in nowEvent, and
/// calls ReacheITask once the total meets taskEvent's target.
/// </summary>
public class Task_RebornOnce : ATask_Daily
{
    public Task_RebornOnce()
    {
    }

    public override void InitTask(int id, System.Collections.Generic.List<IReward> aRewards, IEvent _nowevent, IEvent aEvent, TaskClearType clearType, string aDescription, string aTaskName)
    {
        base.InitTask(id, aRewards, _nowevent, aEvent, clearType, aDescription, aTaskName);
    }

    public override void CompareIEvent(IEvent aTaskEvent)
    {
        if (aTaskEvent is Event_RebornOnce)
        {
            // If the target is 1 and each event carries 1, the first matching event brings the
            // total from 0 to 1 and reaches the task.
            this.nowEvent = new Event_RebornOnce(this.nowEvent.EventValue + aTaskEvent.EventValue);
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
            this.nowEvent = new Event_RebornOnce(0);
        }
    }
}
