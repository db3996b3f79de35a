/*
 * Handles shared UI buttons and the sound on/off toggle for the menu and for the scene_one
 * gameplay screen. The SoundEnableKey pref and the active state of a SoundOffBar image under the
 * top panel hold the same setting. OnSoundClick flips both, then starts or stops the menu music,
 * or in scene_one switches the car's audio manager. Start syncs the bar from the pref and then
 * toggles twice, which keeps the setting and applies it to the audio. onPointerDown maps button
 * ids to scene loads, the leaderboard, quitting and exit-dialog actions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UICommom : SharedObject
{
	private DontDistroyMan dontDistroyMan;
	private bool dummyBoool;
	private void Start()
	{
		dummyBoool = false;
		// Keeps the screen on during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		dontDistroyMan = GameObject.Find("DontDistroyMan").GetComponent<DontDistroyMan>();
		InitSound();
		// The two toggles cancel out: pref "1" goes to "0" with the music stopped, then back to
		// "1" with the music playing. A missing pref ends as "1".
		onPointerDown("sound");
		dummyBoool = true;
		onPointerDown("sound");
	}

	private void Update()
	{
	}

	private void InitSound()
	{
		string topPanalPath = string.Empty;
		string sceneName = SceneManager.GetActiveScene().name;
		switch (sceneName)
		{
			case "scene_one":
				topPanalPath = "UiCanvas/TopPanal/";
				break;
			default:
				topPanalPath = "Canvas/TopPanal/";
				break;
		}
		GameObject soundOffBar = GameObject.Find(topPanalPath + "SoundOffBar");
		int soundSetting = -1;
		// Only an explicit 0 means off; a missing or unparsable value counts as on.
		if (!int.TryParse(SharedObject.GetPrefs(Constantss.SoundEnableKey), out soundSetting))
		{
			soundSetting = -1;
		}
		if (soundSetting == 0)
		{
			if (sceneName == "scene_one")
			{
				GameObject.Find("NewCarPlayer").GetComponent<CarController>().GetAMS()
					.IsSoundOn(false);
			}
			soundOffBar.SetActive(true);
			return;
		}
		if (sceneName == "scene_one")
		{
			GameObject.Find("NewCarPlayer").GetComponent<CarController>().GetAMS()
				.IsSoundOn(true);
		}
		soundOffBar.SetActive(false);
	}

	public void onPointerDown(string keyId)
	{
		try
		{
			// The click sound plays only when the pref reads exactly "1". Any exception in a
			// handler is caught and ignored, so an action whose object is missing simply stops.
			dontDistroyMan.PlayButtonClickSound(SharedObject.GetPrefs(Constantss.SoundEnableKey) == "1");
			switch (keyId)
			{
				// "home" clears the notify flag and loads the menu asynchronously; "restart" loads
				// it synchronously.
				case "home":
					SetPrefs(Constantss.IsNotify, "0");
					SceneManager.LoadSceneAsync("scene_main_menu");
					break;
				case "restart":
					SceneManager.LoadScene("scene_main_menu");
					break;
				case "play":
					break;
				case "cross":
					break;
				case "leaderboard":
					// A user who is not signed in is sent to sign in instead of seeing the
					// leaderboard.
					if (Social.localUser.authenticated)
					{
						GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
					}
					else
					{
						new MyPlayServices().SignIn();
					}
					break;
				case "sound":
					OnSoundClick();
					break;
				case "exitYes":
					Application.Quit();
					break;
				case "exitNo_scene_main_menu":
					GameObject.Find("DontDistroyMan/InstructionsCanvas/Image").SetActive(true);
					GameObject.Find("Canvas/ExitQuestCanvas").SetActive(false);
					break;
				case "exitNo_scene_one":
					GameObject.Find("UiCanvas/ExitQuestCanvas").SetActive(false);
					break;
			}
		}
		catch
		{
		}
	}

	public void OnSoundClick()
	{
		string topPanalPath = string.Empty;
		switch (SceneManager.GetActiveScene().name)
		{
			case "scene_one":
				topPanalPath = "UiCanvas/TopPanal/";
				break;
			default:
				topPanalPath = "Canvas/TopPanal/";
				break;
		}
		// Found through its panel: GameObject.Find does not find the bar while it is hidden.
		GameObject soundOffBar = GameObject.Find(topPanalPath.TrimEnd('/')).transform.Find("SoundOffBar").gameObject;
		// A hidden bar means sound is on, so this click turns it off.
		if (!soundOffBar.activeSelf)
		{
			SetPrefs(Constantss.SoundEnableKey, "0");
			soundOffBar.SetActive(true);
		}
		else
		{
			SetPrefs(Constantss.SoundEnableKey, "1");
			soundOffBar.SetActive(false);
		}
		AudioSource menuMusic = GameObject.Find("DontDistroyMan/AudioManager").GetComponent<AudioSource>();
		// In scene_one the car's audio manager is switched instead.
		if (SceneManager.GetActiveScene().name != "scene_one")
		{
			if (SharedObject.GetPrefs(Constantss.SoundEnableKey) == "1")
			{
				menuMusic.Play();
				return;
			}
			menuMusic.Stop();
		}
		else
		{
			GameObject.Find("NewCarPlayer").GetComponent<CarController>().GetAMS()
				.IsSoundOn(SharedObject.GetPrefs(Constantss.SoundEnableKey) == "1");
		}
	}
}
