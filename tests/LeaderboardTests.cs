using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class LeaderboardTests
{
    /// <summary> Job 3: the start signs in and hands on ApplicatinMain's callback; Rank shows the board. </summary>
    [Fact]
    public void StartSignsInAndRankShowsTheBoard()
    {
        GameRun.Start();
        string log = GameRun.Log;
        int signedIn = log.IndexOf("*** HandleAuthenticated: success = True");
        Assert.True(signedIn >= 0);
        // Searching from signedIn checks that the callback's message comes after the sign-in
        // result, not just that it appears somewhere.
        Assert.True(log.IndexOf("登录成共", signedIn) > signedIn);
        Assert.True(Social.localUser.authenticated);

        Assert.Contains("Social.ShowLeaderboardUI: no scores", GameRun.Do("tap btn_Setting", "tap Rank"));
        GameCenterManager.Instance.ReportScore(120, ok => { });
        GameCenterManager.Instance.ReportScore(75, ok => { });
        // Of the two reports, only the higher one, 120, shows at rank 1. Split('\n') makes
        // Contains match a whole printed line.
        Assert.Contains("Social.ShowLeaderboardUI: Best_Score1: 1. 120", GameRun.Do("tap Rank").Split('\n'));
    }

    /// <summary> A report answers the callback and reloads the board; the other calls run signed in, and not signed in a report answers false. </summary>
    [Fact]
    public void ReportReloadsTheBoardAndTheOtherCallsRunSignedIn()
    {
        GameRun.Start();
        GameCenterManager center = GameCenterManager.Instance;
        List<bool> answers = new List<bool>();
        center.ReportScore(50, answers.Add);
        // MaxScore already holds the reported value right after the call, so the report completes
        // before ReportScore returns.
        Assert.Equal(50, center.MaxScore);
        center.ReportScore(80, answers.Add);
        Assert.Equal(new[] { true, true }, answers);
        ILeaderboard board = Social.CreateLeaderboard();
        board.id = "Best_Score1";
        board.LoadScores(null);
        // A fresh board with the same id reads what the reports stored. A single entry shows that
        // 80 replaced 50 rather than being added beside it.
        Assert.Single(board.scores);
        Assert.Equal(board.scores[0].value, center.MaxScore);
        Assert.Equal(board.localUserScore.value, center.LocalScore);
        Assert.Equal(board.localUserScore.rank, center.Rank);
        Assert.Equal(80, center.MaxScore);

        center.ReportProgress(40, "FirstFlight");
        center.ShowAchievementsUI();
        bool called = false;
        center.SetGameCenterInitCallBack(signed => called = signed);
        // Cutting the log at the first progress line keeps the earlier sign-in lines out of the
        // checks.
        string shown = GameRun.Log.Substring(GameRun.Log.IndexOf("*** HandleProgressReported"));
        Assert.StartsWith("*** HandleProgressReported: success = True", shown);
        Assert.Contains("Social.ShowAchievementsUI: FirstFlight: 40", shown);
        Assert.True(called);

        // After the reset no user is signed in, so the report answers false and MaxScore stays 80.
        Social.Reset();
        center.ReportScore(90, answers.Add);
        Assert.False(answers[2]);
        Assert.Equal(80, center.MaxScore);
    }
}
