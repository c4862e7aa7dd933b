using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FinishTests
{
    /// <summary> Flies on as the player steers until the plane crashes (the camera's death tween starts). </summary>
    static void Crash()
    {
        for (int i = 0; i < 600 && !Manager_Game.Instance.cameraFollow.DeathTween; i++)
        {
            GameRun.Do("wait 0.5");
        }
        Assert.True(Manager_Game.Instance.cameraFollow.DeathTween, "the plane never crashed");
    }

    /// <summary> A round from btn_Start (or a restart) to the finish, without the revive. </summary>
    static void PlayToFinish(string start)
    {
        GameRun.Do(start);
        Crash();
        GameRun.Do("wait 3.1", "tap noRebornBtn");
    }

    /// <summary> Whether the printed screen lists the panel as open (a line of its own). </summary>
    static bool Shows(string screen, string panel)
    {
        return screen.Replace("\r", "").Split('\n').Contains(panel);
    }

    static ATask_Daily Task(int id)
    {
        return (ATask_Daily)Manager_DailyTask.Instance().GetTaskList()[id];
    }

    /// <summary> Job 11: the crash, the revive offer 3 s later, a revive at the crash point, and a second crash ends the round. </summary>
    [Fact]
    public void CrashOffersOneReviveAtTheCrashPoint()
    {
        GameRun.Start();
        GameRun.Do("tap btn_Start", "drag 100 0");
        Crash();
        Player plane = Manager_Game.Instance.Player;
        Vector3 crashPoint = plane.transform.position;
        Assert.Equal(0f, plane.Movement.Speed);
        Assert.False(plane.Model.activeSelf);
        Assert.Contains(SceneHost.FindAll<AEffect>(false), e => e.name.StartsWith("BoomEffect"));
        Assert.Contains(SceneHost.FindAll<AudioSource>(false), s => s.isPlaying && s.clip.name == "Boom");

        Assert.False(Shows(GameRun.Do("wait 2.4", "screen"), "UI_Reborn"));
        Assert.Equal(crashPoint.z - 30, Camera.main.transform.position.z, 1);
        string offer = GameRun.Do("wait 0.7", "wait 1", "screen");
        Assert.Contains("UI_Reborn\n  [rebornBtn]\n  [noRebornBtn]", offer.Replace("\r", ""));
        Assert.True(UIManager.Instance.transform.Find("UI_Reborn/tween_lift_0").gameObject.activeSelf);

        GameRun.Do("tap rebornBtn", "wait 2");
        plane = Manager_Game.Instance.Player;
        Assert.True(plane.IsMoventImmnue);
        Assert.InRange(plane.transform.position.z, crashPoint.z + 1, crashPoint.z + 200);
        // The steering is the one the plane crashed with, and a drag still steers it.
        Assert.Equal(crashPoint.x, plane.transform.position.x, 1);
        Assert.Equal(crashPoint.y, plane.transform.position.y, 1);
        GameRun.Do("drag -100 0", "wait 1");
        Assert.Equal(0f, plane.transform.position.x, 1);

        Crash();
        string after = GameRun.Do("wait 3.1", "screen");
        Assert.False(Shows(after, "UI_Reborn"));
        Assert.True(Shows(after, "UI_Finish"));
    }

    /// <summary> Job 12: the finish screen, the gold, the rating prompt, the tip and where each button leads. </summary>
    [Fact]
    public void FinishShowsTheScoreAndLeadsOn()
    {
        GameRun.Start();
        GameRun.Do("tap btn_Start");
        Crash();
        GameRun.Do("wait 3.1", "tap rebornBtn");
        Crash();
        string finish = GameRun.Do("wait 3.1", "screen");
        int score = GameSave.Instance().Score;
        Assert.True(score > 0);
        Assert.Equal(score, GameSave.Instance().Gold);
        Assert.Contains("scoreText: " + score, finish);
        Assert.Contains("totalGold: " + score, finish);
        Assert.True(finish.IndexOf("\nUI_Strengthen\n") > finish.IndexOf("\nUI_Finish\n"));
        Assert.Contains("AndroidSDK.Rate: no store here, not rated", finish);

        // A task completed this round (the revive completes RebornOnce) sets GetLockedPlane, so Game_Finish opens the tip; closing it plays the choice button's tween.
        Assert.True(Shows(finish, "UI_Tip"));
        Image choice = UIManager.Instance.transform.Find("UI_Finish/returnChoiceBtn").GetComponent<Image>();
        Assert.Equal(Color.white, choice.color);
        GameRun.Do("tap exitButton", "wait 1.1");
        Assert.False(UIManager.Instance.IsOpened("UI_Tip"));
        Assert.Equal(Color.yellow.r, choice.color.r, 3);
        Assert.Equal(Color.yellow.g, choice.color.g, 3);
        Assert.Equal(Color.yellow.b, choice.color.b, 3);
        Assert.Equal(Color.yellow.a, choice.color.a, 3);

        string again = GameRun.Do("tap reStartBtn", "screen");
        Assert.Contains("Game_Init切换到StateMachines.Game.Game_Play", again);
        Assert.Contains("  Score: 0", again);
        Assert.False(Shows(again, "UI_Finish"));

        PlayToFinish("wait 0");
        Assert.True(Shows(GameRun.Do("tap returnChoiceBtn", "screen"), "UI_Choice"));
        GameRun.Do("tap exitBtn");
        PlayToFinish("tap btn_Start");
        Assert.True(Shows(GameRun.Do("tap returnHomeBtn", "screen"), "UI_Lobby"));
        PlayToFinish("tap btn_Start");
        string home = GameRun.Do("tap exitBtn", "screen");
        Assert.True(Shows(home, "UI_Lobby"));
        Assert.False(Shows(home, "UI_Finish"));
    }

    /// <summary> Job 13: play adds to the tasks, RoundClear ones restart each round, and a completed task unlocks its plane. </summary>
    [Fact]
    public void PlayAddsToTasksAndUnlocksAPlane()
    {
        GameRun.Start();
        PlayToFinish("tap btn_Start");
        int score = GameSave.Instance().Score;
        Assert.Equal(score, Task(1).GetNowEvent().EventValue);
        Assert.Equal(score, Task(2).GetNowEvent().EventValue);
        Assert.Equal(1, Task(3).GetNowEvent().EventValue);
        Assert.True(Task(-2).GetNowEvent().EventValue > 0);
        Assert.False(Task(3).GetIsComplete());

        // A tip from a task completed in this round is closed first.
        GameRun.Do("tap exitButton", "tap reStartBtn");
        Assert.Equal(0, Task(-2).GetNowEvent().EventValue);
        Assert.Equal(0, Task(2).GetNowEvent().EventValue);
        Assert.Equal(score, Task(1).GetNowEvent().EventValue);

        PlayToFinish("wait 0");
        Assert.Equal(2, Task(3).GetNowEvent().EventValue);
        Assert.True(Task(3).GetIsComplete());
        Assert.True(UIManager.Instance.IsOpened("UI_Tip"));
        // Task 3 rewards plane 3: its button in UI_Choice now equips it instead of showing the task.
        GameRun.Do("tap exitButton", "tap returnChoiceBtn", "tap PlaneBtn(Clone) 3");
        Assert.False(UIManager.Instance.IsOpened("UI_Task"));
        Assert.Equal(3, GameSave.Instance().CurrentPlaneID);
        Assert.Equal(3, Manager_Game.Instance.Player.PlaneID);
    }

    /// <summary> Job 14: what the player did is all there after the program is started again. </summary>
    [Fact]
    public void SavesAreThereAfterARestart()
    {
        GameRun.Start();
        GameRun.Do("tap btn_Start");
        Crash();
        GameRun.Do("wait 3.1", "tap rebornBtn");
        Crash();
        GameRun.Do("wait 3.1", "tap noRebornBtn");
        int best = GameSave.Instance().Best;
        Assert.True(best > 0);
        // A second round that meets a dead block at once scores less, and the best stays. A round
        // starts steering to the bottom of the box (y -7), so the block waits there.
        GameRun.Do("tap reStartBtn");
        RoundTests.Spawn<BlockDead>("deadBlock", Manager_Game.Instance.manager_Scene.aseet[0].transform, new Vector3(0, -7, 20));
        PlayToFinish("wait 0");
        Assert.True(GameSave.Instance().Score < best);
        Assert.Equal(best, GameSave.Instance().Best);
        // The revive unlocked bullet 3 (task -4) and the two rounds plane 3 (task 3).
        GameRun.Do("tap returnChoiceBtn", "tap PlaneBtn(Clone) 3", "tap bulletToggle", "tap BulletBtn(Clone) 3", "tap exitBtn");
        GameSave.Instance().Gold += 300;
        GameRun.Do("tap btn_Strengthen", "tap stengthenPowerBtn", "tap stengthenSpeedBtn", "tap exitBtn", "tap btn_Setting", "wait 1", "tap Sound", "tap Music");
        int gold = GameSave.Instance().Gold;
        int total = Task(1).GetNowEvent().EventValue;

        GameRun.Start(false);
        GameSave save = GameSave.Instance();
        Assert.Contains("bestText: " + best, GameRun.Do("screen"));
        Assert.Equal(gold, save.Gold);
        Assert.Equal(1, save.PowerStrengthenLevel);
        Assert.Equal(1, save.SpeedStrengthenLevel);
        Assert.Equal(3, save.CurrentPlaneID);
        Assert.Equal(3, Manager_Game.Instance.Player.PlaneID);
        Assert.Equal(3, save.CurrentBulletID);
        Assert.False(save.SoundVolume);
        Assert.False(save.MusiVolume);
        Assert.Equal(total, Task(1).GetNowEvent().EventValue);
        Assert.Equal(2, Task(3).GetNowEvent().EventValue);
        Assert.True(Task(3).GetIsComplete());
        Assert.True(Task(-4).GetIsComplete());
    }

    /// <summary> Tasks add up their own events only, round score keeps the best, a target is reached once and a target of 0 never reports. </summary>
    [Fact]
    public void TasksAccumulateKeepTheBestAndCompleteOnce()
    {
        GameRun.Start();
        Manager_DailyTask tasks = Manager_DailyTask.Instance();
        tasks.UpdateManagerTask(new Event_TotalScoreGet(120));
        tasks.UpdateManagerTask(new Event_RoundScoreGet(80));
        tasks.UpdateManagerTask(new Event_RoundScoreGet(30));
        tasks.UpdateManagerTask(new Event_GameCountAdd(1));
        Assert.Equal(120, Task(1).GetNowEvent().EventValue);
        Assert.Equal(80, Task(2).GetNowEvent().EventValue);
        Assert.Equal(1, Task(3).GetNowEvent().EventValue);
        // The target-0 tasks (the starting plane and bullet) are complete from the start and never report.
        Assert.True(Task(0).GetIsComplete() && Task(-1).GetIsComplete());
        Assert.False(Task(1).GetIsComplete());
        Assert.False(Manager_Game.Instance.GetLockedPlane);

        tasks.UpdateManagerTask(new Event_TotalScoreGet(200));
        Assert.True(Task(1).GetIsComplete());
        Assert.True(Manager_Game.Instance.GetLockedPlane);
        Manager_Game.Instance.GetLockedPlane = false;
        tasks.UpdateManagerTask(new Event_TotalScoreGet(50));
        Assert.Equal(370, Task(1).GetNowEvent().EventValue);
        Assert.False(Manager_Game.Instance.GetLockedPlane);
    }

    /// <summary> RoundClear progress is not saved, and RoundClear starts it again while NeverClear progress stays. </summary>
    [Fact]
    public void RoundClearRestartsOnlyRoundClearProgress()
    {
        GameRun.Start();
        Manager_DailyTask tasks = Manager_DailyTask.Instance();
        tasks.UpdateManagerTask(new Event_GameCountAdd(1));
        tasks.UpdateManagerTask(new Event_DestroyObstacle(5));
        Assert.False(PlayerPrefs.HasKey("TaskValue:-2"));

        tasks.RoundClear();
        Assert.Equal(0, Task(-2).GetNowEvent().EventValue);
        Assert.Equal(1, Task(3).GetNowEvent().EventValue);
    }
}
