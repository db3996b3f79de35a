// Stand-in for the Google Play Games plug-in (GooglePlayGames, .BasicApi), a sign-in service that
// can't be had here: sign-in is refused, as with no account on this machine, so the player stays
// signed out, scores are not reported and loads come back empty.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardStart { TopScores, PlayerCentered }
    public enum LeaderboardCollection { Public, Social }
    public enum LeaderboardTimeSpan { Daily, Weekly, AllTime }

    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }

    public class LeaderboardScoreData
    {
        public LeaderboardScoreData(string id) { Id = id; }
        public string Id { get; }
        public bool Valid { get { return false; } }
        public IScore PlayerScore { get { return null; } }
        public IScore[] Scores { get { return new IScore[0]; } }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    public class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get { return false; } }
        public string userName { get { return string.Empty; } }
    }

    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { }
        public static PlayGamesPlatform Activate() { return Instance; }

        public ILocalUser localUser { get; } = new PlayGamesLocalUser();

        public void Authenticate(Action<bool> callback) { Authenticate(callback, false); }
        /// <summary>
        /// Always reports failure and logs a line, whatever the silent flag. The real platform
        /// tries to sign in and can report success.
        /// </summary>
        public void Authenticate(Action<bool> callback, bool silent)
        {
            Debug.Log("Play Games: sign-in refused (no account on this machine)");
            callback(false);
        }
        public void ShowLeaderboardUI(string leaderboardId) { Debug.Log("Play Games: not signed in, no leaderboard"); }
        public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
        public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
            LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
        {
            callback(new LeaderboardScoreData(leaderboardId));
        }
    }
}
