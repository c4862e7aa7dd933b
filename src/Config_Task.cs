/*
 * Builds daily task objects from the task table. LoadTask reads the row for an event id, picks the
 * task, reward and event types that match its EventType, and starts the task from saved progress
 * and the table's target. Progress is read from PlayerPrefs under "TaskValue:" plus the id, the
 * same key ATask_Daily writes for tasks that never clear. The Event structs below each wrap one
 * int, and tasks tell incoming events apart by struct type.
 */
using System.Collections.Generic;
using UnityEngine;

public class Config_Task
{
    private static Config_Task _instance;
    public Config_Task()
    {
    }

    /// <summary>
    /// Lazy singleton: the instance is made on the first call and reused afterwards.
    /// </summary>
    public static Config_Task Instance()
    {
        if (_instance == null)
        {
            _instance = new Config_Task();
        }
        return _instance;
    }
    /// <summary>
    /// 任务加载方式 考虑任务的硬编码初始化
    /// </summary>
    /// <returns></returns>
    public ITask LoadTask(int eventid)
    {
        var rs = new List<IReward>();
        // Rows come from the Achievement table, which TableManager fills from its task text asset,
        // keyed by the first column.
        var config = (TaskTable)TableManager.Instance.GetTableItem(Tables.Achievement, eventid);
        ATask_Daily task = null;
        // Each event type maps to one task class. LoadReward and LoadTargetValue switch on the
        // same cases, so a task, its reward and its events are always of one kind.
        switch (config.EventType)
        {
            case TaskEventType.TotalScoreGet:
                task = new Task_TotalScoreGet();
                break;
            case TaskEventType.CollecDesignatedProp:
                task = new Task_CollecDesignatedProp();
                break;
            case TaskEventType.CollecSpecialProp:
                task = new Task_CollecSpecialProp();
                break;
            case TaskEventType.DestroyObstacle:
                task = new Task_DestroyObstacle();
                break;
            case TaskEventType.GameCountAdd:
                task = new Task_GameCountAdd();
                break;
            case TaskEventType.RoundScoreGet:
                task = new Task_RoundScoreGet();
                break;
            case TaskEventType.StrengthenPower:
                task = new Task_StrengthenPower();
                break;
            case TaskEventType.StrengthenSpeed:
                task = new Task_StrengthenSpeed();
                break;
            case TaskEventType.RebornOnce:
                task = new Task_RebornOnce();
                break;
            case TaskEventType.DoubleScore:
                task = new Task_DoubleScore();
                break;
            default:
                break;
        }
        // One reward is attached, chosen by event type rather than by the row's RewardID, and its
        // name, value and description are not set here.
        rs.Add(LoadReward(config.EventType));
        // Missing saved progress reads as 0, so a new task starts empty.
        var value = PlayerPrefs.GetInt("TaskValue:"+eventid,0);
        // Progress and target are wrapped in the same event struct. For example, saved 300 and a
        // target count of 1000 give events of 300 and 1000, and InitTask marks the task complete
        // only if 300 >= 1000. The task name is passed as an empty string.
        task.InitTask(eventid, rs, LoadTargetValue(config.EventType,value), LoadTargetValue(config.EventType, config.TaskTargetCount), config.ClearType, config.TaskText, "");
        return task;
    }
    /// <summary>
    /// Returns a new reward for the event type, or null for a type not listed.
    /// </summary>
    private IReward LoadReward(TaskEventType type)
    {
        IReward reward = null;
        switch (type)
        {
            case TaskEventType.TotalScoreGet:
                reward = new Reward_TotalScoreGet();
                break;
            case TaskEventType.CollecDesignatedProp:
                reward = new Reward_CollecDesignatedProp();
                break;
            case TaskEventType.CollecSpecialProp:
                reward = new Reward_CollecSpecialProp();
                break;
            case TaskEventType.DestroyObstacle:
                reward = new Reward_DestroyObstacle();
                break;
            case TaskEventType.GameCountAdd:
                reward = new Reward_GameCountAdd();
                break;
            case TaskEventType.RoundScoreGet:
                reward = new Reward_RoundScoreGet();
                break;
            case TaskEventType.StrengthenPower:
                reward = new Reward_StrengthenPower();
                break;
            case TaskEventType.StrengthenSpeed:
                reward = new Reward_StrengthenSpeed();
                break;
            case TaskEventType.RebornOnce:
                reward = new Reward_RebornOnce();
                break;
            case TaskEventType.DoubleScore:
                reward = new Reward_DoubleScore();
                break;
            default:
                break;
        }
        return reward;
    }
    /// <summary>
    /// Wraps a number in the event struct that matches the type; both progress and target values
    /// pass through here, and an unlisted type gives null.
    /// </summary>
    private IEvent LoadTargetValue(TaskEventType type,int _value)
    {
        switch (type)
        {
            case TaskEventType.TotalScoreGet:
                return new Event_TotalScoreGet(_value);
            case TaskEventType.CollecDesignatedProp:
               
                return new Event_CollecDesignatedProp(_value);
            case TaskEventType.CollecSpecialProp:
                return new Event_CollecSpecialProp(_value);
            case TaskEventType.DestroyObstacle:
                return new Event_DestroyObstacle(_value);
            case TaskEventType.GameCountAdd:
                return new Event_GameCountAdd(_value);
            case TaskEventType.RoundScoreGet:
                return new Event_RoundScoreGet(_value);
            case TaskEventType.StrengthenPower:
                return new Event_StrengthenPower(_value);
            case TaskEventType.StrengthenSpeed:
                return new Event_StrengthenSpeed(_value);
            case TaskEventType.RebornOnce:
                return new Event_RebornOnce(_value);
            case TaskEventType.DoubleScore:

                return new Event_DoubleScore(_value);
            default:
                return null;
        }
    }

    public void ResetConfig()
    {
    }
}

/// <summary>
/// Each Event struct stores one read-only count. Its constructor chains to this() so the struct is
/// zero-initialized before the field is assigned.
/// </summary>
public struct Event_TotalScoreGet : IEvent
{
    private int eventValue;

    public Event_TotalScoreGet(int count)
        : this()
    {
        eventValue = count;
    }

    public int EventValue
    {
        get { return eventValue; }

    }
}
/// <summary>
/// Carries one round's score; Task_RoundScoreGet keeps the larger of this and its stored value
/// instead of adding them.
/// </summary>
public struct Event_RoundScoreGet : IEvent
{
    private int eventValue;

    public Event_RoundScoreGet(int count)
        : this()
    {
        eventValue = count;
    }

    public int EventValue
    {
        get { return eventValue; }

    }
}

public struct Event_GameCountAdd : IEvent
{
    private int eventValue;

    public Event_GameCountAdd(int count)
        : this()
    {
        eventValue = count;
    }

    public int EventValue
    {
        get { return eventValue; }

    }
}

public struct Event_StrengthenPower : IEvent
{
    private int eventValue;

    public Event_StrengthenPower(int count)
        : this()
    {
        eventValue = count;
    }

    public int EventValue
    {
        get { return eventValue; }

    }
}

public struct Event_StrengthenSpeed : IEvent
{
    private int eventValue;

    public Event_StrengthenSpeed(int count)
        : this()
    {
        eventValue = count;
    }

    public int EventValue
    {
        get { return eventValue; }

    }
}
public struct Event_RebornOnce : IEvent
{
    private int eventValue;

    public Event_RebornOnce(int count)
        : this()
    {
        eventValue = count;
    }

    public int EventValue
    {
        get { return eventValue; }

    }
}

public struct Event_CollecDesignatedProp : IEvent
{
    private int eventValue;

    public Event_CollecDesignatedProp(int count)
        : this()
    {
        eventValue = count;
    }

    public int EventValue
    {
        get { return eventValue; }

    }
}
public struct Event_DestroyObstacle : IEvent
{
    private int eventValue;

    public Event_DestroyObstacle(int count)
        : this()
    {
        eventValue = count;
    }

    public int EventValue
    {
        get { return eventValue; }

    }
}
public struct Event_CollecSpecialProp : IEvent
{
    private int eventValue;

    public Event_CollecSpecialProp(int count)
        : this()
    {
        eventValue = count;
    }

    public int EventValue
    {
        get { return eventValue; }

    }
}
public struct Event_DoubleScore : IEvent
{
    private int eventValue;

    public Event_DoubleScore(int count)
        : this()
    {
        eventValue = count;
    }

    public int EventValue
    {
        get { return eventValue; }

    }
}
