/*
 * Holds the registered tasks in a lazily created shared registry keyed by id. It passes each game
 * event to every task through CompareIEvent, and RoundClear calls ClearRecord on every task.
 */
using UnityEngine;
using System.Collections.Generic;

public class Manager_DailyTask : ITaskManager
{
    static Manager_DailyTask _instance = null;
    public Manager_DailyTask(){ }
    public static  Manager_DailyTask Instance()
    {
        if (_instance == null)
        {
            _instance = new Manager_DailyTask();
        }
        return _instance;
    }

    private Dictionary<int, ITask> TaskList = new Dictionary<int, ITask>();
    
    /// <summary>
    /// A duplicate id is ignored and the first task is kept.
    /// </summary>
    public void AddTask(int id, ITask task)
    {
        if (!TaskList.ContainsKey(id))
        {
            TaskList.Add(id, task);
            Debug.Log("注册任务：TaskList" + TaskList.Count + string.Empty + task.TaskName + "  " + task.Description);
        }
    }

    public void RemoveTask(int id)
    {
        if (TaskList.ContainsKey(id))
        {
            Debug.Log("移除任务：" + TaskList[id].TaskName + "  " + TaskList[id].Description);
            TaskList.Remove(id);
        }
        Debug.Log(TaskList.Count+"----------------");
    }
    /// <summary>
    /// Tasks must not be added or removed from inside CompareIEvent, because changing a Dictionary
    /// while it is being enumerated throws InvalidOperationException.
    /// </summary>
    public void UpdateManagerTask(IEvent aTaskEvent)
    {
        foreach (KeyValuePair<int, ITask> item in TaskList)
        {
            item.Value.CompareIEvent(aTaskEvent);

        }
    }

    public void RoundClear()
    {
        foreach (KeyValuePair<int, ITask> item in TaskList)
        {
            item.Value.ClearRecord();

        }
    }

    /// <summary>
    /// 任务栏可查看当前任务栏
    /// </summary>
    public Dictionary<int, ITask> GetTaskList()
    {
        // Returns the live dictionary, not a copy, so changes made by the caller change the
        // registry.
        return TaskList;
    }

    public void  Clear()
    {
        if(TaskList!=null)
        {
            TaskList.Clear();
        }
    }
}
