/*
 * Contract for tasks stored by integer id: add, remove, update them from an event, and read the
 * whole dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
#region  Task Interface
public interface ITaskManager
{
    #region Public
    void AddTask(int id, ITask task);
    void RemoveTask(int id);
    void UpdateManagerTask(IEvent aTaskEvent);

    #region SetGet

    Dictionary<int, ITask> GetTaskList();

    #endregion
    #endregion
}
#endregion
