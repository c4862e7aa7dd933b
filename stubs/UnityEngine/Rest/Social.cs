// Stand-in for the Unity engine: the platform's sign-in, leaderboard and achievement service
// (Social and UnityEngine.SocialPlatforms), as a plain local service that keeps what this run reports.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        bool underage { get; }
        IUserProfile[] friends { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        long value { get; }
        int rank { get; }
    }

    public interface ILeaderboard
    {
        string id { set; }
        IScore[] scores { get; }
        IScore localUserScore { get; }
        void LoadScores(Action<bool> callback);
    }

    public interface IAchievement
    {
    }

    public interface IAchievementDescription
    {
    }
}

namespace UnityEngine
{
    /// <summary>
    /// The local stand-in for the platform's service: one local player, and the scores and
    /// achievement progress reported in this run.
    /// </summary>
    public static class Social
    {
        const string LocalId = "local";

        sealed class User : ILocalUser
        {
            public bool signedIn;

            public string userName
            {
                get { return signedIn ? "LocalPlayer" : string.Empty; }
            }

            public string id
            {
                get { return signedIn ? LocalId : string.Empty; }
            }

            public bool authenticated
            {
                get { return signedIn; }
            }

            public bool underage
            {
                get { return false; }
            }

            public IUserProfile[] friends
            {
                get { return new IUserProfile[0]; }
            }

            /// <summary> Signs the local player in and answers true. </summary>
            public void Authenticate(Action<bool> callback)
            {
                signedIn = true;
                if (callback != null)
                {
                    callback(true);
                }
            }

            public override string ToString()
            {
                return userName;
            }
        }

        sealed class Score : IScore
        {
            public long value { get; set; }
            public int rank { get; set; }
            public string userID { get; set; }
            public string leaderboardID { get; set; }
        }

        sealed class Board : ILeaderboard
        {
            IScore[] loaded = new IScore[0];
            IScore local;

            public string id { get; set; }

            public IScore[] scores
            {
                get { return loaded; }
            }

            public IScore localUserScore
            {
                get { return local; }
            }

            /// <summary>
            /// Fills scores (best first, ranked from 1) and localUserScore from the scores reported
            /// for this board's id; answers false while there are none.
            /// </summary>
            public void LoadScores(Action<bool> callback)
            {
                List<Score> kept = Ranked(id);
                loaded = kept.ToArray();
                local = null;
                foreach (Score score in kept)
                {
                    if (score.userID == LocalId)
                    {
                        local = score;
                        break;
                    }
                }
                if (callback != null)
                {
                    callback(kept.Count > 0);
                }
            }
        }

        sealed class Reported
        {
            public long value;
            public string userID;
        }

        static User user = new User();
        static readonly Dictionary<string, List<Reported>> boards = new Dictionary<string, List<Reported>>();
        static readonly List<string> boardOrder = new List<string>();
        static readonly Dictionary<string, double> progress = new Dictionary<string, double>();
        static readonly List<string> achievementOrder = new List<string>();

        public static ILocalUser localUser
        {
            get { return user; }
        }

        public static ILeaderboard CreateLeaderboard()
        {
            return new Board();
        }

        /// <summary> Keeps the player's best score for the board and answers true. </summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            string key = board ?? string.Empty;
            List<Reported> list;
            if (!boards.TryGetValue(key, out list))
            {
                list = new List<Reported>();
                boards[key] = list;
                boardOrder.Add(key);
            }
            if (!list.Exists(r => r.userID == LocalId && r.value >= score))
            {
                list.RemoveAll(r => r.userID == LocalId);
                list.Add(new Reported { value = score, userID = LocalId });
            }
            if (callback != null)
            {
                callback(true);
            }
        }

        /// <summary> Keeps the progress (percent) for the achievement and answers true. </summary>
        public static void ReportProgress(string achievementID, double progressValue, Action<bool> callback)
        {
            string key = achievementID ?? string.Empty;
            if (!progress.ContainsKey(key))
            {
                achievementOrder.Add(key);
            }
            progress[key] = progressValue;
            if (callback != null)
            {
                callback(true);
            }
        }

        /// <summary> Prints each board with its scores, best first. </summary>
        public static void ShowLeaderboardUI()
        {
            if (boardOrder.Count == 0)
            {
                Debug.Log("Social.ShowLeaderboardUI: no scores");
                return;
            }
            foreach (string board in boardOrder)
            {
                StringBuilder line = new StringBuilder("Social.ShowLeaderboardUI: " + board + ":");
                foreach (Score score in Ranked(board))
                {
                    line.Append(' ').Append(score.rank).Append(". ").Append(score.value);
                }
                Debug.Log(line.ToString());
            }
        }

        /// <summary> Prints each achievement with its progress. </summary>
        public static void ShowAchievementsUI()
        {
            if (achievementOrder.Count == 0)
            {
                Debug.Log("Social.ShowAchievementsUI: no achievements");
                return;
            }
            foreach (string id in achievementOrder)
            {
                Debug.Log("Social.ShowAchievementsUI: " + id + ": " + progress[id].ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary> Host side: forgets every score and achievement and signs the player out. </summary>
        public static void Reset()
        {
            user = new User();
            boards.Clear();
            boardOrder.Clear();
            progress.Clear();
            achievementOrder.Clear();
        }

        /// <summary> The board's reported scores, best first (earlier first on ties), ranked from 1. </summary>
        static List<Score> Ranked(string board)
        {
            List<Score> result = new List<Score>();
            List<Reported> list;
            if (board == null || !boards.TryGetValue(board, out list))
            {
                return result;
            }
            List<Reported> sorted = new List<Reported>(list);
            // A stable sort: List.Sort is not, so ties keep their order through the index.
            List<int> order = new List<int>();
            for (int i = 0; i < sorted.Count; i++)
            {
                order.Add(i);
            }
            order.Sort((a, b) =>
            {
                int byValue = sorted[b].value.CompareTo(sorted[a].value);
                return byValue != 0 ? byValue : a.CompareTo(b);
            });
            for (int i = 0; i < order.Count; i++)
            {
                Reported r = sorted[order[i]];
                result.Add(new Score { value = r.value, rank = i + 1, userID = r.userID, leaderboardID = board });
            }
            return result;
        }
    }
}
