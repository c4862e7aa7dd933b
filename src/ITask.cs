/*
 * Contract for a single task: InitTask sets its id, rewards, two events, clear type and text,
 * after which incoming events are compared against it and its completion and rewards can be read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public interface ITask
{
    #region Public
    string Description
    {
        get;
        set;
    }
    string TaskName
    {
        get;
        set;
    }
    List<IReward> GetRewardsAseet();
    void InitTask(int id, List<IReward> aRewards,IEvent _nowevent, IEvent aTaskEvent, TaskClearType clearType,string description,string taskName);
    void ReacheITask();
    void CompareIEvent(IEvent aTaskEvent);
    void ClearRecord();
    #endregion

    #region Object
    IEvent GetEvent();
    #endregion

    #region SetGet
    bool GetIsComplete();

    #endregion
}
