/*
 * Base for daily task rewards. It stores a name, value and description set through InitRewardData
 * and leaves the effect of completion to ReachedReward, which ATask_Daily calls on each reward
 * once a task is reached. Every subclass below overrides ReachedReward with an empty body, so
 * reaching a task runs no reward logic in these classes.
 */
using UnityEngine;

public abstract class AReward_Daily : IReward
{
    private int rewardValue;
    public string RewardName
    {
        get { return rewardName; }
        // Setters assign only when the value differs; with no change notification this acts like
        // plain assignment.
        set
        {
            if (rewardName != value)
            {
                rewardName = value;
            }
        }
    }

    public int Value
    {
        get { return rewardValue; }
        set
        {
            if (rewardValue != value)
            {
                rewardValue = value;
            }
        }
    }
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
    private string rewardName;

    /// <summary>
    /// Config_Task.LoadReward does not call this, so rewards built there keep a null name and
    /// description and a value of 0.
    /// </summary>
    public void InitRewardData(string aRewardName,int aRewardValue, string aDescription)
    {
        RewardName = aRewardName;
        Value = aRewardValue;
        Description = aDescription;
    }

    public abstract void ReachedReward();
   
}

/// <summary>
/// 游戏总积分
/// </summary>
public class Reward_TotalScoreGet : AReward_Daily
{

    public override void ReachedReward()
    {
    }
}
/// <summary>
/// 本轮最高积分
/// </summary>
public class Reward_RoundScoreGet : AReward_Daily
{
    public override void ReachedReward()
    {
    }
}
public class Reward_GameCountAdd : AReward_Daily
{
    public override void ReachedReward()
    {
    }
}

public class Reward_StrengthenPower : AReward_Daily
{

    public override void ReachedReward()
    {
    }
}

public class Reward_StrengthenSpeed : AReward_Daily
{
    public override void ReachedReward()
    {
    }
}

public class Reward_RebornOnce : AReward_Daily
{
    public override void ReachedReward()
    {
    }
}

public class Reward_DoubleScore : AReward_Daily
{
    public override void ReachedReward()
    {
    }
}

public class Reward_CollecDesignatedProp : AReward_Daily
{
    public override void ReachedReward()
    {
    }
}


public class Reward_DestroyObstacle : AReward_Daily
{
    public override void ReachedReward()
    {
    }
}


public class Reward_CollecSpecialProp : AReward_Daily
{
    public override void ReachedReward()
    {
    }
}
