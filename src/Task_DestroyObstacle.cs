/// <summary>
/// Daily task that adds up the values of Event_DestroyObstacle events in nowEvent and checks the
/// sum against the target in taskEvent on each matching event.
/// </summary>
public class Task_DestroyObstacle : ATask_Daily
{
    public Task_DestroyObstacle()
        : base()
    {
    }

    public override void InitTask(int id, System.Collections.Generic.List<IReward> aRewards, IEvent _nowevent, IEvent aEvent, TaskClearType clearType, string aDescription, string aTaskName)
    {
        base.InitTask(id, aRewards, _nowevent, aEvent, clearType, aDescription, aTaskName);
    }

    public override void CompareIEvent(IEvent aTaskEvent)
    {
        if (aTaskEvent is Event_DestroyObstacle)
        {
            this.nowEvent = new Event_DestroyObstacle(this.nowEvent.EventValue + aTaskEvent.EventValue);
            // The test is >= rather than ==, so an event that jumps past the target still counts.
            // Every later matching event also calls ReacheITask again.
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
            this.nowEvent = new Event_DestroyObstacle(0);
        }
    }
}
