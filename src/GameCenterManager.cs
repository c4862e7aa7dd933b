/*
 * A lazily created singleton that wraps Unity's Social API for one leaderboard id. The first
 * access to Instance starts authentication. HandleAuthenticated records the result and notifies
 * any pending init callback; on success it loads the leaderboard so the local rank, local score
 * and top score are cached. ReportScore posts a score and, on success, reloads the board to
 * refresh those cached values; ReportProgress posts achievement progress. Result callbacks are
 * kept in single fields, so each new ReportScore call replaces the listener of any report still in
 * flight.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
public class GameCenterManager
{
    private static GameCenterManager _instance;

    GameCenterSign signCallBack;
    UploadLeaderboard uploadScoreCallback;
    UploadAchievement upLoadEventCallBack;

    /// <summary>
    /// Set only by HandleAuthenticated. While it is false, SetGameCenterInitCallBack can only store
    /// its callback.
    /// </summary>
    bool GameCenterState = false;
    string userInfo;

    long localScore;
    long maxScore;
    int rank;

    /// <summary>
    /// This same id is used both to load the board and to post scores.
    /// </summary>
    string LeaderboardId = "Best_Score1";

    ILeaderboard leaderboard;
    GameCenterSign InitCallback;

    private GameCenterManager()
    {

    }

    /// <summary>
    /// Building the instance also calls Init, so whichever code touches Instance first starts the
    /// sign-in.
    /// </summary>
    public static GameCenterManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameCenterManager();
                _instance.Init();
            }
            return _instance;
        }
    }

    public long LocalScore
    {
        get
        {
            return localScore;
        }
    }

    public long MaxScore
    {
        get
        {
            return maxScore;
        }
    }

    public int Rank
    {
        get
        {
            return rank;
        }
    }

    void Init()
    {
        Social.localUser.Authenticate(HandleAuthenticated);
    }

    /// <summary>
    /// If sign-in has already succeeded, cb runs at once and is not kept. Otherwise it waits in
    /// InitCallback for HandleAuthenticated. A later registration replaces an earlier one that has
    /// not fired yet.
    /// </summary>
    public void SetGameCenterInitCallBack(GameCenterSign cb)
    {
        InitCallback = cb;
        if (GameCenterState)
        {
            cb(GameCenterState);
            InitCallback = null;
        }
    }

    void HandleAuthenticated(bool success)
    {
        // This is recorded before the callback runs, so a callback that registers again sees the
        // current state.
        GameCenterState = success;
        Debug.Log("*** HandleAuthenticated: success = " + success);
        if (success)
        {
            userInfo = "Username: " + Social.localUser.userName +
                "\nUser ID: " + Social.localUser.id +
                "\nIsUnderage: " + Social.localUser.underage;

            Debug.Log("gamecenter初始化成功");
            Debug.Log(userInfo);

            if (InitCallback != null)
            {
                InitCallback(true);
                InitCallback = null;
            }

            //获取本地玩家信息
            leaderboard = Social.CreateLeaderboard();
            // A fresh board object is created for each load. Its results arrive in
            // HandleLeaderboardLoaded, which reads this same field.
            leaderboard.id = LeaderboardId;
            leaderboard.LoadScores(HandleLeaderboardLoaded);


        }
        else
        {
            if(InitCallback != null)
            {
                InitCallback(false);
            }
            Debug.Log("gamecenter初始化失败");
        }
    }

    /// <summary>
    /// Runs after each board load. When the load fails, the cached rank and scores keep their
    /// previous values.
    /// </summary>
    public void HandleLeaderboardLoaded(bool success)
    {
        if (success)
        {
            //获取本地玩家信息 
            rank = leaderboard.localUserScore.rank;
            localScore = leaderboard.localUserScore.value;
            // scores[0] is taken as the best score, from a top-down score list; an empty one
            // leaves it.
            if (leaderboard.scores.Length > 0)
                maxScore = leaderboard.scores[0].value;
        }
    }
    //打开成就界面
    public void ShowAchievementsUI()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
    }
    //打开排行榜
    public void ShowLeaderboardUI()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
    }
    //上传排行
    public void ReportScore(int Score, UploadLeaderboard UploadCallback)
    {
        // The callback is stored before the check because both paths report through it. When the
        // user is not signed in, it is called synchronously with false.
        uploadScoreCallback = UploadCallback;
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(Score, LeaderboardId, HandleScoreReported);
        }
        else
        {
            uploadScoreCallback(false);
        }
    }

    //回调函数
    void HandleScoreReported(bool success)
    {
        Debug.Log("*** HandleScoreReported: success = " + success);
        if (success)
        {
            // The caller hears of success before the reload finishes, so LocalScore, MaxScore and
            // Rank still hold the old values inside that callback.
            uploadScoreCallback(true);
            leaderboard = Social.CreateLeaderboard();
            leaderboard.id = LeaderboardId;
            leaderboard.LoadScores(HandleLeaderboardLoaded);
        }
        else
        {
            uploadScoreCallback(false);
        }
    }

    //成就进度提交
    public void ReportProgress(int number, string id)
    {
        // When the user is not signed in, nothing is sent and no callback runs.
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(id, number, HandleProgressReported);
        }

    }

    //成就进度提交回调函数
    void HandleProgressReported(bool success)
    {
        Debug.Log("*** HandleProgressReported: success = " + success);
        if (upLoadEventCallBack == null)
        {
            return;
        }
        if (success)
        {
            upLoadEventCallBack(true);
        }
        else
        {
            upLoadEventCallBack(false);
        }
    }
    void HandleFriendsLoaded(bool success)
    {
        Debug.Log("*** HandleFriendsLoaded: success = " + success);
        foreach (IUserProfile friend in Social.localUser.friends)
        {
            Debug.Log("* friend = " + friend);
        }
    }

    void HandleAchievementsLoaded(IAchievement[] achievements)
    {
        Debug.Log("* HandleAchievementsLoaded");
        foreach (IAchievement ach in achievements)
        {
            Debug.Log("* achievement = " + ach);
        }
    }

    void HandleAchievementDescriptionsLoaded(IAchievementDescription[] achievementDescriptions)
    {
        Debug.Log("*** HandleAchievementDescriptionsLoaded");
        //show achievement descriptions
        foreach (IAchievementDescription achDes in achievementDescriptions)
        {
            Debug.Log("* achievementDescription = " + achDes);
        }
    }
}
/// <summary>
/// Callback signature for sign-in results; true means the user is authenticated.
/// </summary>
public delegate void GameCenterSign(bool isSigned);
