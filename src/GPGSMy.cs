/*
 * Connects the scene to Google Play Games and leaderboards. Start creates a MyPlayServices and
 * signs in, and the SignIn button reuses that same instance. CheckItt and LoadTopScore send
 * asynchronous score requests whose results come back through callbacks. Each callback formats
 * score fields into local strings and ignores any exception.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class GPGSMy : MonoBehaviour
{
	public Text texttt;

	/// <summary>
	/// Created in Start, so SignIn called before Start has run would find it null.
	/// </summary>
	private MyPlayServices myPlayServices;

	public void SignIn()
	{
		this.myPlayServices.SignIn();
	}

	public void ShowLeaderboard()
	{
	}

	public void Details(Text text)
	{
	}

	private void LoadTopScore()
	{
		// Concatenating 1 with an empty string yields "1", which stays the value until the
		// callback replaces it.
		string str = string.Concat(1, string.Empty);
		// Asks for the single top public all-time score; the lambda writes to the captured str
		// once the result arrives.
		PlayGamesPlatform.Instance.LoadScores(Constantss.LeaderBoardId, LeaderboardStart.TopScores, 1, LeaderboardCollection.Public, LeaderboardTimeSpan.AllTime, (LeaderboardScoreData data) => {
			if (data.Scores.Length <= 0)
			{
				// No scores came back, so the text records the current game time with a
				// length-zero marker.
				str = string.Concat(Time.time, "/Len_0_");
			}
			else
			{
				str = string.Concat(data.Scores[0].value, "/", data.Scores.Length);
			}
		});
	}

	private void IScoreArrayCallBack(IScore[] scores)
	{
		string str = string.Empty;
		try
		{
			for (int i = 0; i < scores.Length; i++)
			{
				// Each pass appends one score's id, value, date, formatted value, user and rank,
				// ending with "/".
				str = string.Concat(new object[] { str, "index: ", i, " \nleaderboardID: ", scores[i].leaderboardID, "\nvalue: ", scores[i].value, "\ndate: ", scores[i].date, "\nformnattedValue: ", scores[i].formattedValue, "\nuserId: ", scores[i].userID, "\nrank: ", scores[i].rank, "/" });
			}
		}
		catch
		{
		}
	}

	private void LeaderboardScoreDataCallBack(LeaderboardScoreData data)
	{
		try
		{
			string str = string.Empty;
			if (data != null)
			{
				str = string.Concat(new string[] { "leaderboardID: ", data.PlayerScore.leaderboardID, "\nvalue: ", data.PlayerScore.value.ToString() });
				object[] valid = new object[] { "\ndata: ", data.Valid, "\nId:", data.Id, "\nvalue:", data.PlayerScore.value, "\nuserID: ", data.PlayerScore.userID, "\nformattedValue", data.PlayerScore.formattedValue };
				str = string.Concat(valid);
			}
			// Any exception thrown while building the text skips this log.
			Debug.Log("Hnkii");
		}
		catch
		{
		}
	}

	public void CheckItt(Text texttt)
	{
		Debug.Log(string.Concat("authenticatedd:   ", PlayGamesPlatform.Instance.localUser.authenticated));
		if (PlayGamesPlatform.Instance.localUser.authenticated)
		{
			PlayGamesPlatform.Instance.LoadScores("YOUR_LEADERBOARD_ID", LeaderboardStart.PlayerCentered, 1, LeaderboardCollection.Public, LeaderboardTimeSpan.AllTime, this.LeaderboardScoreDataCallBack);
		}
		// Sent whether or not the player is signed in, so an authenticated player triggers two
		// identical requests.
		PlayGamesPlatform.Instance.LoadScores("YOUR_LEADERBOARD_ID", LeaderboardStart.PlayerCentered, 1, LeaderboardCollection.Public, LeaderboardTimeSpan.AllTime, this.LeaderboardScoreDataCallBack);
		Social.LoadScores(Constantss.LeaderBoardId, this.IScoreArrayCallBack);
		GameObject.Find("Canvas/TextOk").GetComponent<Text>();
	}

	private void Start()
	{
		this.myPlayServices = new MyPlayServices();
		this.myPlayServices.SignIn();
	}
}
