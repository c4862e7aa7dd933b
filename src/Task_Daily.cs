/*
 * Daily task base class and three task kinds that track progress as an event value against a
 * target event. Each subclass ignores events of other struct types passed to CompareIEvent. It
 * folds a matching event into nowEvent, calls ReacheITask once progress meets the target, then
 * lets the base persist progress for tasks that never clear. ReacheITask fires the rewards and
 * Manager_Game.OnFinishTask at most once per task object, and ClearRecord zeroes progress only for
 * round-clearing tasks.
 */
using UnityEngine;
using System.Collections.Generic;


public abstract class ATask_Daily : ITask
{
    protected int taskId = 0;
    private System.Collections.Generic.List<IReward> rewards;//完成后获得激励
    internal IEvent nowEvent;//实时改变的事件
    internal IEvent taskEvent;//目标事件值

    private string description;
    public string Description
    {
        get { return description; }
        set
        {
            if (description != value)
            {
                description = value;
            }
        }
    }
    private string taskName;

    public string TaskName
    {
        get { return taskName; }
        set
        {
            if (taskName != value)
            {
                taskName = value;
            }
        }
    }

    private bool isComplete;
    private TaskClearType taskClearType;
    public TaskClearType TaskClearType
    {
        get { return taskClearType; }
    }
    public abstract void ClearRecord();
    //初始化Task
    public virtual void InitTask(int id, System.Collections.Generic.List<IReward> aRewards, IEvent _nowEvent, IEvent targetEvent, 
        TaskClearType clearType, string aDescription, string aTaskName)
    {
        taskId = id;
        this.Description = aDescription;
        this.rewards = aRewards;
        this.nowEvent = _nowEvent;
        this.taskEvent = targetEvent;
        this.taskName = aTaskName;
        this.taskClearType = clearType;
        // A task loaded with saved progress already at or past its target starts complete and does
        // not reward again.
        isComplete = _nowEvent.EventValue >= targetEvent.EventValue;
    }
    //比较
    public virtual void CompareIEvent(IEvent aTaskEvent)
    {
        // Only NeverClear tasks save progress, under the key Config_Task.LoadTask reads back;
        // tasks of other clear types start from 0 on each load.
        if (this.taskClearType == TaskClearType.NeverClear)
        {
            PlayerPrefs.SetInt("TaskValue:"+this.taskId,nowEvent.EventValue);
            PlayerPrefs.Save();
        }
    }
    //得到任务的奖励
    public System.Collections.Generic.List<IReward> GetRewardsAseet()
    {
        return rewards;
    }
    //做完任务得到一个奖励
    public void ReacheITask()
    {
        // isComplete makes this run once. A target of 0 never completes, even though any progress
        // meets it.
        if (!isComplete && taskEvent.EventValue != 0)
        {
            isComplete = true;

            foreach (var item in GetRewardsAseet())
            {

                item.ReachedReward();//做完任务得到奖励
            }
            // Manager_Game is told only after every reward has run.
            Manager_Game.Instance.OnFinishTask(this);
        }
    }
    //event
    public bool GetIsComplete()
    {
        return isComplete;
    }
    public IEvent GetEvent()
    {
        return taskEvent;
    }
    public IEvent GetNowEvent()
    {
        return nowEvent;
    }

}
public class Task_TotalScoreGet : ATask_Daily
{
    public Task_TotalScoreGet()
    {
    }
    public override void InitTask(int id, List<IReward> aRewards, IEvent _nowevent, IEvent aEvent, TaskClearType clearType, string aDescription, string aTaskName)
    {
        base.InitTask(id, aRewards, _nowevent, aEvent, clearType, aDescription, aTaskName);
    }

    public override void CompareIEvent(IEvent aTaskEvent)
    {
        if (aTaskEvent is Event_TotalScoreGet)
        {
            // Progress accumulates: 800 plus an event of 300 gives 1100, which meets a target of
            // 1000.
            nowEvent = new Event_TotalScoreGet(nowEvent.EventValue + aTaskEvent.EventValue);
            if (nowEvent.EventValue >= taskEvent.EventValue)
            {
                ReacheITask();//执行达到任务时的奖励
            }
            // Persisting after the completion check saves the new total whether or not the task
            // was just reached.
            base.CompareIEvent(aTaskEvent);
        }

    }
    //清空记录
    public override void ClearRecord()
    {
        // Only RoundClear tasks reset. isComplete stays set, so a task reached earlier remains
        // complete after the reset.
        if (this.TaskClearType == TaskClearType.RoundClear)
        {
            nowEvent = new Event_TotalScoreGet(0);
        }
    }



}


public class Task_RoundScoreGet : ATask_Daily
{
    public Task_RoundScoreGet()
    {
    }
    public override void InitTask(int id, List<IReward> aRewards, IEvent _nowevent, IEvent aEvent,
         TaskClearType clearType, string aDescription, string aTaskName)
    {
        base.InitTask(id, aRewards,_nowevent, aEvent, clearType, aDescription, aTaskName);
    }

    public override void CompareIEvent(IEvent aTaskEvent)
    {
        if (aTaskEvent is Event_RoundScoreGet)
        {
            // Keeps the best single round rather than a sum: stored 800 and a round of 600 stay at
            // 800, while a round of 1200 raises it to 1200.
            nowEvent = new Event_RoundScoreGet(Mathf.Max(nowEvent.EventValue , aTaskEvent.EventValue));
            if (nowEvent.EventValue >= taskEvent.EventValue)
            {
                ReacheITask();//执行达到任务时的奖励
            }
            base.CompareIEvent(aTaskEvent);

        }


    }
    public override void ClearRecord()
    {
        if (this.TaskClearType == TaskClearType.RoundClear)
        {
            nowEvent = new Event_RoundScoreGet(0);
        }
    }
}


public class Task_GameCountAdd : ATask_Daily
{
    public Task_GameCountAdd()
    {
    }
    public override void InitTask(int id, List<IReward> aRewards, IEvent _nowevent, IEvent aEvent,  
        TaskClearType clearType,string aDescription, string aTaskName)
    {
        base.InitTask(id, aRewards,_nowevent, aEvent, clearType, aDescription, aTaskName);
    }

    public override void CompareIEvent(IEvent aTaskEvent)
    {
        if (aTaskEvent is Event_GameCountAdd)
        {
            // Adds the event's count to the running total, as the total-score task does.
            nowEvent = new Event_GameCountAdd(nowEvent.EventValue + aTaskEvent.EventValue);
            if (nowEvent.EventValue >= taskEvent.EventValue)
            {
                ReacheITask();//执行达到任务时的奖励
            }
            base.CompareIEvent(aTaskEvent);

        }


    }
    public override void ClearRecord()
    {
        if (this.TaskClearType == TaskClearType.RoundClear)
        {
            nowEvent = new Event_GameCountAdd(0);
        }
    }
}
