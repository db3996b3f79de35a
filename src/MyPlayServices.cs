/*
 * Wraps Google Play Games sign-in and leaderboard calls. The constructor configures and activates
 * the platform, so an instance must exist before the other methods are used. Posting a score and
 * showing the leaderboard both require an authenticated user, and ShowLeaderboards falls back to
 * starting sign-in instead. CheckItt loads the player's own leaderboard row into a UI text found
 * by its hierarchy path. It also loads scores through the generic Social API and reports a fixed
 * score.
 */
using GooglePlayGames;
using UnityEngine;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class MyPlayServices
{
    public MyPlayServices()
    {
        PlayGamesClientConfiguration configuration = new PlayGamesClientConfiguration.Builder()
                .Build();
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.InitializeInstance(configuration);
        // Activate makes Play Games the Social.Active platform, so the Social calls below are
        // routed through it.
        PlayGamesPlatform.Activate();
    }

    private void Hell(bool bl) { }

    public void SignInCallback(bool success)
    {
    }

    public void SignIn()
    {
        // This skips a second authentication request when the user is already signed in.
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.Authenticate(SignInCallback);
        }
    }

    public void PostScoreToLoeaderboard(int score)
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // The callback is empty, so whether the report succeeded is not checked.
            Social.ReportScore(score, "YOUR_LEADERBOARD_ID ", (bool success) =>
            {
            });
        }
    }

    public void CheckItt(Text texttt)
    {
        string details = string.Empty;

        Debug.Log("authenticatedd:   " + PlayGamesPlatform.Instance.localUser.authenticated);
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // PlayerCentered with a row count of 1 asks for just the player's entry among friends,
            // over all time.
            PlayGamesPlatform.Instance.LoadScores(
            "YOUR_LEADERBOARD_ID ",
            LeaderboardStart.PlayerCentered,
            1,
            LeaderboardCollection.Social,
            LeaderboardTimeSpan.AllTime,
            data =>
            {
                // GameObject.Find returns null when this path doesn't exist, so GetComponent would
                // then throw inside the callback.
                Text text = GameObject.Find("Canvas/TopPanal/ScoreboardPanal/ScoreText").GetComponent<UnityEngine.UI.Text>();
                // The label reads as id/value, for example a score of 120 shows as "<id>/120".
                string str = data.PlayerScore.leaderboardID + "/" + data.PlayerScore.value;
                text.text = str;

                details += "\n" + data.Valid + "\n" + data.Id + "\n" + data.PlayerScore.value + "\n" +
                data.PlayerScore.value + "\n" + data.PlayerScore.userID + "\n" + data.PlayerScore.formattedValue;
                GameObject.Find("Canvas/TextOk").GetComponent<UnityEngine.UI.Text>();
            });
        }

        // This request runs even when the user is not authenticated, and it uses
        // Constantss.LeaderBoardId. Each score adds a line such as "0 :
        // id/value/date/formatted/user/rank/".
        Social.LoadScores(Constantss.LeaderBoardId, (IScore[] scores) =>
        {
            string scoreList = string.Empty;
            GameObject.Find("Canvas/TextOk").GetComponent<UnityEngine.UI.Text>();
            for (int i = 0; i < scores.Length; i++)
            {
                scoreList += "\n" + i + " : " + scores[i].leaderboardID + "/" +
                scores[i].value + "/" + scores[i].date + "/" + scores[i].formattedValue + "/"
                + scores[i].userID + "/" + scores[i].rank + "/";
            }
        });


        // This reports the constant 39 to the leaderboard and logs the result.
        Social.ReportScore(39, Constantss.LeaderBoardId,
                (bool success) =>
                {
                    Debug.Log("Hlleeo :" + success);
                });
    }

    public void ShowLeaderboards()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID ");
        }
        else
        {
            // Sign-in is asynchronous, so the leaderboard isn't shown on this call and the caller
            // must try again after authenticating.
            SignIn();
            Debug.Log("Cannot show leaderboard: not authenticated");
        }
    }
}
