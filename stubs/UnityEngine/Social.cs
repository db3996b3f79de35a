// Stand-in for Unity's social API (UnityEngine.Social, UnityEngine.SocialPlatforms), here answered by
// the Play Games stand-in: nobody is signed in, so scores are neither reported nor loaded.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IScore
    {
        string leaderboardID { get; }
        long value { get; }
        DateTime date { get; }
        string formattedValue { get; }
        string userID { get; }
        int rank { get; }
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
        string userName { get; }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        public static ILocalUser localUser { get { return GooglePlayGames.PlayGamesPlatform.Instance.localUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(score, board, callback);
        }
        public static void LoadScores(string leaderboardID, Action<IScore[]> callback) { callback(new IScore[0]); }
    }
}
