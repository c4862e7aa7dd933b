/*
 * Shared enums for selection state and data tables, plus callback delegates for leaderboard
 * loading and for uploads that report success.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public enum SelectType
{
    None,//無
    Selected,//被選
    UnSelect,//未被選
    Locked,//保護，不可被顯示
}

public delegate void LeaderboardLoad();
public delegate void UploadLeaderboard(bool success);
public delegate void UploadAchievement(bool success);

public enum Tables
{
    Plane,
    Achievement,
    Reward,
    Bullet,
}
