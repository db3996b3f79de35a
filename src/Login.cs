/*
 * Handles Google Play Games sign-in, leaderboard display and an internet reachability check,
 * reporting results in the tdt text. Start creates MyPlayServices and begins CheckInternet. Loginn
 * starts authentication only when the user is not already signed in, and the result arrives in
 * SignInCallback.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;

public class Login : MonoBehaviour {

	public Text tdt;

	MyPlayServices myPlayServices;

	public void ShowLeaderboards() 
	{
		// Without authentication the leaderboard UI is not requested and a debug message is
		// logged.
		if ( GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated )
		{
			GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
		}
		else
		{
			Debug.Log("Cannot show leaderboard: not authenticated");
		}
	}

	// Use this for initialization
	void Start () {
		myPlayServices = new MyPlayServices ();

		StartCoroutine (CheckInternet ());
	}

	// Update is called once per frame
	void Update () {
	}

	public void SignInCallback(bool success) {
		if (success) {
			tdt.text += success +"-";
			tdt.text += GooglePlayGames.PlayGamesPlatform.Instance.localUser.userName;
		} else {
			tdt.text += success +"-";
			Debug.Log ("(Lollygagger) Sign-in failed...");
		}

		// Whatever the branches appended, the text ends as the time and the result, e.g.
		// "12.5/True".
		tdt.text = Time.time + "/" + success;
	}

	public void Loginn(){
		if (!GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated) {
			// Sign In to Google Play Games
			GooglePlayGames.PlayGamesPlatform.Instance.Authenticate (SignInCallback, false);
		} 
	}

	IEnumerator CheckInternet(){
		WWW internet = new WWW("www.google.com");

		yield return internet;

		bool isInternet;

		// A non-null error after the request completes is treated as no connection. Only success
		// writes to tdt.
		if(internet.error != null) {
			isInternet = false;
		}
		else{
			isInternet = true;
			tdt.text += "Intrent: "+isInternet;
		}
	}
}
