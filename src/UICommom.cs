using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Handles the shared menu buttons and the sound toggle for every scene.
/// </summary>
public class UICommom : SharedObject
{
	private DontDistroyMan dontDistroyMan;
	private bool dummyBoool;
	private void Start()
	{
		dummyBoool = false;
		// -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen on during play.
		Screen.sleepTimeout = -1;
		dontDistroyMan = (DontDistroyMan)GameObject.Find("DontDistroyMan").GetComponent(typeof(DontDistroyMan));
		InitSound();
		// Toggling twice brings the sound-off bar and the stored preference back to where they
		// were. Along the way, the AudioManager source outside scene_one ends up playing or
		// stopped to match.
		onPointerDown("sound");
		dummyBoool = true;
		onPointerDown("sound");
	}

	private void Update()
	{
	}

	private void InitSound()
	{
		// Scene one keeps its top panel under UiCanvas, and every other scene keeps it under
		// Canvas.
		string text = string.Empty;
		string name = SceneManager.GetActiveScene().name;
		switch (name)
		{
			case "scene_one":
				text = "UiCanvas/TopPanal/";
				break;
			default:
				text = "Canvas/TopPanal/";
				break;
		}
		GameObject gameObject = GameObject.Find(text + "SoundOffBar");
		int num = -1;
		if (!int.TryParse(SharedObject.GetPrefs(Constantss.SoundEnableKey), out num))
		{
			num = -1;
		}
		// Only a stored value of "0" means muted. A missing or unparsable value counts as sound
		// on.
		if (num == 0)
		{
			if (name == "scene_one")
			{
				GameObject.Find("NewCarPlayer").GetComponent<CarController>().GetAMS()
					.IsSoundOn(false);
			}
			gameObject.SetActive(true);
			return;
		}
		if (name == "scene_one")
		{
			GameObject.Find("NewCarPlayer").GetComponent<CarController>().GetAMS()
				.IsSoundOn(true);
		}
		gameObject.SetActive(false);
	}

	public void onPointerDown(string keyId)
	{
		// Any exception here is swallowed, so a missing object makes the button do nothing.
		try
		{
			// The click sound plays only when the stored preference is exactly "1".
			dontDistroyMan.PlayButtonClickSound(SharedObject.GetPrefs(Constantss.SoundEnableKey) == "1");
			switch (keyId)
			{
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
					// Signed-in users see the leaderboard. Everyone else gets a sign-in prompt,
					// and must press the button again afterwards.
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
		string text = string.Empty;
		switch (SceneManager.GetActiveScene().name)
		{
			case "scene_one":
				text = "UiCanvas/TopPanal/";
				break;
			default:
				text = "Canvas/TopPanal/";
				break;
		}
		// Found through its panel: GameObject.Find does not find the bar while it is hidden.
		GameObject gameObject = GameObject.Find(text.TrimEnd('/')).transform.Find("SoundOffBar").gameObject;
		// The bar being visible means muted, so showing it stores "0" and hiding it stores "1".
		if (!gameObject.activeSelf)
		{
			SetPrefs(Constantss.SoundEnableKey, "0");
			gameObject.SetActive(true);
		}
		else
		{
			SetPrefs(Constantss.SoundEnableKey, "1");
			gameObject.SetActive(false);
		}
		AudioSource component = GameObject.Find("DontDistroyMan/AudioManager").GetComponent<AudioSource>();
		// In scene_one the car's audio manager is switched instead.
		if (SceneManager.GetActiveScene().name != "scene_one")
		{
			if (SharedObject.GetPrefs(Constantss.SoundEnableKey) == "1")
			{
				component.Play();
				return;
			}
			component.Stop();
		}
		else
		{
			GameObject.Find("NewCarPlayer").GetComponent<CarController>().GetAMS()
				.IsSoundOn(SharedObject.GetPrefs(Constantss.SoundEnableKey) == "1");
		}
	}
}
