/*
 * Runs one level's in-game HUD and flow. Start reads the selected complexity and level from prefs,
 * derives a coin target from them, finds the spawners, track, car and audio manager by name, then
 * waits for TapToStart to set them going. UpdateCoinScore counts coins and may grant bonuses;
 * reaching the target leads to GameOver, which shows the level-complete panel, records progress
 * and points in prefs, and removes the spawners. Pausing sets Time.timeScale to zero and resumes
 * through a realtime countdown coroutine. Leaderboard scores go through Google Play Games and the
 * Social API, and amounts not yet reported are kept as a pending total in prefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIManagerScript : SharedObject
{
	public Text noOfCrashText;

	public AudioSource audioodd;

	/// <summary>
	/// Counts leaderboard score loads that returned; once it passes five, failed loads stop being
	/// retried.
	/// </summary>
	private int lastScoreLoadCount;

	public GameObject levelCompletedCanvas;

	public GameObject exitQuestCanvas;

	public GameObject fadePanal;

	public GameObject gameOverCanvas;

	public GameObject tildPanal;

	public GameObject tapToStartGo;

	public GameObject notify;

	public Text scoreText;

	public Text coinScoreText;

	public Text textt;

	public Button[] buttons;

	private int mCompletedLevel;

	private int locInt;

	private Utils utils = Utils.GetInstance();

	private DontDistroyMan dontDistroyMan;

	private int lBoardSwitch;

	private AudioManagerScript audioManagerScript;

	/// <summary>
	/// Bonus coins earned this level, used by SetLevelCompleteUi: zero hides the bonus panel, any
	/// other value is shown there. It is reset to zero afterwards.
	/// </summary>
	private int bonus;

	private int targetCount;

	/// <summary>
	/// Coins counted this level. Bonuses raise it, but it is capped at targetCoin, and reaching
	/// targetCoin completes the level.
	/// </summary>
	private int currentCoinScore;

	private int score;

	/// <summary>
	/// Running coin total, including uncapped bonuses. It starts at -1 so that Init's call to
	/// UpdateCoinScore brings it to 0.
	/// </summary>
	private int coinScore;

	/// <summary>
	/// 40 times the global level index 5*(complexity-1)+level. For example, complexity 2 and level
	/// 3 give index 8 and a target of 320.
	/// </summary>
	private int targetCoin;

	private int targetScore;

	private int currentLevel;

	private int typeOfGameComplexity;

	private int gainedStarCount;

	/// <summary>
	/// Copy of coinScore taken right after Init, so 0 at that point.
	/// </summary>
	private int alreadyGanedCoin;

	/// <summary>
	/// Stays true until the first SetLevelCompleteUi call records the default panel positions.
	/// </summary>
	private bool isCompleteLeveDefPosi;

	private bool isGameOver;

	private bool isGamePause;

	private bool isOver;

	private bool isTildMode;

	private bool isGotDoubleBonus;

	/// <summary>
	/// Lets Update force Time.timeScale to 1 on the first frame only. The time scale is global, so
	/// a zero left over from a paused earlier scene would otherwise persist.
	/// </summary>
	private bool onlyOneTime;

	private bool forLevelCompleteUi;

	private bool isForBonus;

	/// <summary>
	/// Stays false until the player taps to start. While false, OnPause does nothing and
	/// OnSoundClick leaves the car audio alone.
	/// </summary>
	private bool isTapToStart;

	private bool gotFirstBonus;

	private float congrtsTime;

	private float tapToStartTimeOnce;

	private float initTime;

	private float reduceTimesStamp;

	private float mwait;

	private CoinSpawnerPositionScript coinSpawnerPositionScript;

	private TrackMove trackMove;

	private CarController carController;

	private CarSpawnerPositionScript carSpawnerPositionScript;

	/// <summary>
	/// Star animation frames, loaded by GetStarAnimImg on the first level completion.
	/// </summary>
	private Sprite[] starSprites;

	private Color32 blackPatchColor;

	private GameObject pauseGo;

	/// <summary>
	/// Set by SetTargetCoin to the global level index. The second bonus is only possible when it is
	/// above 7, that is, when the target is 320 or more.
	/// </summary>
	private int reqLevelForSecondBonus = -1;

	private Vector3 levelCompletV3;

	private Vector3 starPanalV3;

	private Vector3 coinScorV3;

	private Vector3 buttonsPanalV3;

	private Vector3 starPanDefPosi;

	private Vector3 levCompletedPanDefPosi;

	private Vector3 levCompButtonsPanDefPosi;

	private Vector3 bonusPanDefPosi;

	private Vector3 levelCompleteCoinDefPosi;

	private Color mColor = new Color(255f, 255f, 255f, 255f);

	/// <summary>
	/// Handles the result of SetLastScore's query. A non-null result is stored as the player's last
	/// leaderboard score, as text that ReportScoreToLeaderboard later parses as an int. Null data
	/// or an exception triggers another query while the attempt count is five or less. That allows
	/// the first load plus up to five retries, provided the user stays authenticated.
	/// </summary>
	private void LeaderboardScoreDataCallBack(LeaderboardScoreData data)
	{
		lastScoreLoadCount++;
		try
		{
			if (data != null)
			{
				SetPrefs(Constantss.LeaderBoardLastScoreMy, data.PlayerScore.formattedValue);
			}
			else if (lastScoreLoadCount <= 5)
			{
				StartCoroutine(SetLastScore());
			}
		}
		catch
		{
			if (lastScoreLoadCount <= 5)
			{
				StartCoroutine(SetLastScore());
			}
		}
	}

	/// <summary>
	/// Asks for a single player-centred, public, all-time leaderboard entry. If the user is not
	/// authenticated, no load starts and the retry chain ends.
	/// </summary>
	private IEnumerator SetLastScore()
	{
		yield return new WaitForEndOfFrame();
		if (PlayGamesPlatform.Instance.localUser.authenticated)
		{
			PlayGamesPlatform.Instance.LoadScores("YOUR_LEADERBOARD_ID", LeaderboardStart.PlayerCentered, 1, LeaderboardCollection.Public, LeaderboardTimeSpan.AllTime, LeaderboardScoreDataCallBack);
		}
	}

	private void Start()
	{
		gotFirstBonus = (isGotDoubleBonus = false);
		StartCoroutine(SetLastScore());
		gainedStarCount = -1;
		initTime = Time.time;
		tapToStartTimeOnce = Time.time + 2f;
		isTapToStart = false;
		// Registers the active scene's name with the persistent DontDistroyMan object, which is
		// looked up again on the next line and cached.
		GameObject.Find("DontDistroyMan").GetComponent<DontDistroyMan>().SceneName(SceneManager.GetActiveScene().name);
		isCompleteLeveDefPosi = true;
		dontDistroyMan = GameObject.Find("DontDistroyMan").GetComponent<DontDistroyMan>();
		isForBonus = true;
		forLevelCompleteUi = false;
		SetComplexityAndCurrentLevel();
		fadePanal.SetActive(false);
		blackPatchColor = new Color32(45, 41, 41, byte.MaxValue);
		pauseGo = GameObject.Find("PauseCount");
		textt.gameObject.SetActive(false);
		pauseGo.SetActive(false);
		Init();
		isTapToStart = false;
		tapToStartGo.SetActive(true);
		StartCoroutine(TapToStartCoroutine());
		carController.GetAMS().StopAudioSource();
		isTildMode = InitMode();
		mwait = 0.01f;
		notify.SetActive(false);
		try
		{
			mCompletedLevel = 0;
			// int.TryParse writes 0 on failure, so a missing or non-numeric pref leaves
			// mCompletedLevel at 0.
			int.TryParse(GetPrefs(Constantss.Completed_Level), out mCompletedLevel);
		}
		catch
		{
		}
	}

	public void StartBuns()
	{
	}

	/// <summary>
	/// Caches the scene objects found by name, hides the end and exit canvases, sets the track and
	/// the car bounds, and resets the coin counters and target.
	/// </summary>
	private void Init()
	{
		GameObject.Find("UiCanvas/TopPanal/ScoreboardPanal/ScoreText").GetComponent<Text>().text = GetPrefs(Constantss.ScoreKey);
		levelCompletedCanvas.SetActive(false);
		carSpawnerPositionScript = GameObject.Find("CarSpawnerPosition").GetComponent<CarSpawnerPositionScript>();
		coinSpawnerPositionScript = GameObject.Find("CoinSpawnerPosition").GetComponent<CoinSpawnerPositionScript>();
		audioManagerScript = GameObject.Find("AudioManager").GetComponent<AudioManagerScript>();
		carController = GameObject.Find("NewCarPlayer").GetComponent<CarController>();
		exitQuestCanvas.SetActive(false);
		SetButton(false);
		trackMove = GameObject.Find("TrackParentGameObject/Track").GetComponent<TrackMove>();
		int selectedSceneNo = -1;
		// TryParse overwrites the -1 start value, so a missing pref reaches SetTrack as 0.
		int.TryParse(GetPrefs(Constantss.Selected_Scene_No), out selectedSceneNo);
		trackMove.SetTrack(selectedSceneNo);
		carController.SetMiniMaxX(currentLevel);
		isGameOver = false;
		isGamePause = false;
		score = 0;
		// UpdateCoinScore raises coinScore from -1 to 0 and currentCoinScore to 1. SetTargetCoin
		// then resets currentCoinScore to 0. At this point targetCoin is still 0 and the
		// second-bonus gate is -1, so no bonus can fire.
		coinScore = -1;
		UpdateCoinScore();
		SetTargetCoin();
		// Overwrites the "x1" that the UpdateCoinScore call above just displayed.
		coinScoreText.text = "x0";
		alreadyGanedCoin = coinScore;
		textt.gameObject.SetActive(false);
	}

	private void Update()
	{
		if (!onlyOneTime)
		{
			Time.timeScale = 1f;
			onlyOneTime = true;
		}
		// Once the target is met this runs every frame. GameOver is called only while the
		// level-complete canvas is hidden, so it stops once SetLevelCompleteUi has shown it.
		if (currentCoinScore >= targetCoin)
		{
			if (!levelCompletedCanvas.activeSelf)
			{
				GameOver();
			}
			congrtsTime = Time.time + 3f;
		}
	}

	/// <summary>
	/// If either pref is missing, TryParse sets it to 0.
	/// </summary>
	private void SetComplexityAndCurrentLevel()
	{
		int.TryParse(GetPrefs(Constantss.Selected_TypeOfGameComplexity), out typeOfGameComplexity);
		int.TryParse(GetPrefs(Constantss.Selected_Level), out currentLevel);
	}

	public DontDistroyMan GetDontDistroyMan()
	{
		return dontDistroyMan;
	}

	/// <summary>
	/// Starts play: it shows the coin and car spawners, tells the car, coin spawner and track that
	/// play has begun, hides the prompt and backdrop, and starts the plane. The instruction object
	/// is removed inside a try. Finally it shows the level banner when one is pending.
	/// </summary>
	public void TapToStart()
	{
		isTapToStart = true;
		StopCoroutine(TapToStartCoroutine());
		coinSpawnerPositionScript.SetCarVisible(true);
		carSpawnerPositionScript.SetCarVisible(true);
		carController.SetPressedTapToStart(true);
		coinSpawnerPositionScript.SetTapToStart();
		trackMove.SetTapToStart(true);
		tapToStartGo.SetActive(false);
		GameObject.Find("UiCanvas/Image").SetActive(false);
		GameObject.Find("AirPlane").GetComponent<AirPlane>().PlayItMan();
		try
		{
			Destroy(GameObject.FindGameObjectWithTag("InstructionTag"));
		}
		catch
		{
		}
		ShowLevelNotify();
	}

	/// <summary>
	/// Animates the prompt text on realtime waits, so it keeps running while timeScale is 0.
	/// activeSelf is checked once before the endless loop, and the loop runs until the coroutine is
	/// stopped or its object goes away.
	/// </summary>
	private IEnumerator TapToStartCoroutine()
	{
		yield return new WaitForSecondsRealtime(0.0001f);
		Text mText = tapToStartGo.GetComponent<Text>();
		mText.text = "Tap To Start";
		if (tapToStartGo.activeSelf)
		{
			while (true)
			{
				// Picks the next text by the current length: 12 becomes 14, 14 becomes 16, 16
				// becomes 18, and 18 falls to the default, giving "Tap To Start" with 0 to 3 dots
				// in a cycle.
				switch (mText.text.Length)
				{
				case 12:
					mText.text = "Tap To Start .";
					break;
				case 14:
					mText.text = "Tap To Start . .";
					break;
				case 16:
					mText.text = "Tap To Start . . .";
					break;
				default:
					mText.text = "Tap To Start";
					break;
				}
				yield return new WaitForSecondsRealtime(0.39f);
			}
		}
		yield return new WaitForSecondsRealtime(0.01f);
	}

	/// <summary>
	/// Adds up the car's available crashes, fuel consumed and available fuel. More than 6 gives
	/// three stars, 4 to 6 gives two, and less gives one. For example, 2+1+3=6 gives two stars. Any
	/// exception counts as one star.
	/// </summary>
	private int CalculateStarCount()
	{
		try
		{
			int num = carController.GetAvailCrash() + carController.GetFuelComsumed() + carController.GetFuel().GetAvailFuel();
			if (num > 6)
			{
				return 3;
			}
			if (num > 3)
			{
				return 2;
			}
			return 1;
		}
		catch
		{
			Debug.Log("UIM");
			return 1;
		}
	}

	public int GetCoinScore()
	{
		return coinScore;
	}

	/// <summary>
	/// Spawns five copies of the coin prefab at 155 units left of and above the HUD coin counter.
	/// Each copy is parented next to the counter and flown toward it by BonusCoinAnim, with copies
	/// 0.15 s apart. After the fifth, the sparkle effect is shown, spun and faded out.
	/// </summary>
	private IEnumerator BonusCoinCour()
	{
		yield return null;
		carController.GetAMS().PlaySpecialAudio(1);
		GameObject[] coins = new GameObject[5];
		Transform counterCoin = GameObject.Find("UiCanvas/TopPanal/DummyNow/Coin").transform;
		float targetX = counterCoin.position.x;
		float targetY = counterCoin.position.y;
		GameObject coinPrefab = Resources.Load("prefab/jk") as GameObject;
		locV3 = coinPrefab.transform.position;
		locV3.x = counterCoin.position.x - 155f;
		locV3.y = counterCoin.position.y + 155f;
		coinPrefab.transform.position = locV3;
		for (int i = 1; i <= 5; i++)
		{
			bool isMirrored = false;
			// Copies 2 and 4 get a rotation built from the counter's negated z component and are
			// flagged as mirrored. Copies 1, 3 and 5 take the counter's rotation.
			Quaternion rotation = ((i <= 1 || i % 2 != 0) ? counterCoin.rotation : new Quaternion(0f, 0f, -1f * counterCoin.rotation.z, 0f));
			coins[i - 1] = Instantiate(coinPrefab, coinPrefab.transform.position, rotation);
			coins[i - 1].transform.parent = counterCoin.parent;
			if (i > 1 && i % 2 == 0)
			{
				locV3 = coins[i - 1].transform.localScale;
				locV3.x -= 0.25f;
				coins[i - 1].transform.localScale = locV3;
				isMirrored = true;
			}
			coins[i - 1].transform.localScale = Vector3.one;
			StartCoroutine(BonusCoinAnim(coins[i - 1], targetX, targetY, isMirrored));
			yield return new WaitForSecondsRealtime(0.15f);
			// The effect is turned on here and hidden by HideCoinEffect about five seconds later.
			if (i == 5)
			{
				yield return new WaitForSecondsRealtime(0.1f);
				GameObject.Find("UiCanvas/TopPanal/DummyNow/Effect").SetActive(true);
				GameObject.Find("UiCanvas/TopPanal/DummyNow/Effect").GetComponent<Rigidbody2D>().AddTorque(-3f, ForceMode2D.Impulse);
				StartCoroutine(HideCoinEffect());
			}
		}
	}

	/// <summary>
	/// Lowers the effect's alpha one step per realtime second: 204, 153, 102, 51, then 0. After the
	/// final one-second wait it deactivates the effect.
	/// </summary>
	private IEnumerator HideCoinEffect()
	{
		yield return new WaitForEndOfFrame();
		Color32 color32 = new Color32(255, 255, 255, 255);
		for (int j = 1; j <= 5; j++)
		{
			switch (j)
			{
			case 1:
				color32 = new Color32(255, 255, 255, 204);
				break;
			case 2:
				color32 = new Color32(255, 255, 255, 153);
				break;
			case 3:
				color32 = new Color32(255, 255, 255, 102);
				break;
			case 4:
				color32 = new Color32(255, 255, 255, 51);
				break;
			case 5:
				color32 = new Color32(255, 255, 255, 0);
				break;
			}
			if (GameObject.Find("UiCanvas/TopPanal/DummyNow/Effect").activeSelf)
			{
				GameObject.Find("UiCanvas/TopPanal/DummyNow/Effect").GetComponent<Image>().color = color32;
			}
			yield return new WaitForSecondsRealtime(1f);
			if (GameObject.Find("UiCanvas/TopPanal/DummyNow/Effect").activeSelf && j == 5)
			{
				GameObject.Find("UiCanvas/TopPanal/DummyNow/Effect").SetActive(value: false);
			}
		}
	}

	/// <summary>
	/// Moves a coin in fixed steps toward the counter, one step per short realtime wait. On a phone
	/// that is 12 steps of +32.5 in x and -40 in y. From 155 away, x reaches the target after 5
	/// steps and y after 4, and the clamps hold the coin there.
	/// </summary>
	public IEnumerator BonusCoinAnim(GameObject coin, float targetX, float targetY, bool isMirrored)
	{
		int count = 12;
		int minusY = 20;
		float plusX = 16.25f;
		float bytePlus = 10.67f;
		float alpha = 0f;
		if (IsTab())
		{
			count *= 2;
			minusY /= 2;
			plusX = 9.5f;
			bytePlus /= 2f;
		}
		// The doubling applies after the tablet adjustment. So a tablet moves 24 steps of +19 in x
		// and -20 in y, against a phone's 12 steps of +32.5 and -40.
		minusY *= 2;
		plusX *= 2f;
		int i = 0;
		while (i < count)
		{
			locV3 = coin.transform.position;
			// The clamps keep the coin from passing the counter: x never goes beyond targetX and y
			// never drops below targetY.
			locV3.x = Mathf.Clamp(locV3.x + plusX, -1100f, targetX);
			locV3.y = Mathf.Clamp(locV3.y - minusY, targetY, 11000f);
			coin.transform.position = locV3;
			alpha += bytePlus;
			// The wait is 0.000125 s realtime, so in practice the coin moves one step per frame,
			// whatever the time scale.
			yield return new WaitForSecondsRealtime(2.5E-05f * 5f);
			if (isMirrored)
			{
				if (i == count - 25)
				{
					Destroy(coin);
				}
			}
			else if (i == count - 1)
			{
				Destroy(coin);
			}
			i++;
		}
	}

	/// <summary>
	/// Computes the star count first, because the star coroutines read gainedStarCount to decide
	/// whether to chain the next star. The first star animation is started even if something in the
	/// try throws.
	/// </summary>
	private void InitStar()
	{
		try
		{
			gainedStarCount = CalculateStarCount();
			StopCoroutine(StarCourTwo(isGained: true));
			StopCoroutine(StarCourThree(isGained: true));
			StopCoroutine(StarCourTwo(isGained: false));
			StopCoroutine(StarCourThree(isGained: false));
			StopCoroutine(StarCourOne());
			StartCoroutine(StarCourOne());
		}
		catch
		{
			StartCoroutine(StarCourOne());
		}
	}

	public void ParkingCkick()
	{
		Debug.Log("Parking Ckickis activee");
	}

	/// <summary>
	/// On success the pending total is cleared. On failure this level's targetCoin is added to it;
	/// for example, 80 pending and a failed report of 120 leaves 200.
	/// </summary>
	private void ReportScoreCallBack(bool isReported)
	{
		int pendingScore = 0;
		int.TryParse(GetPrefs(Constantss.LeaderBoardPendingScore), out pendingScore);
		if (isReported)
		{
			pendingScore = 0;
		}
		else
		{
			pendingScore += targetCoin;
		}
		SetPrefs(Constantss.LeaderBoardPendingScore, pendingScore + string.Empty);
	}

	/// <summary>
	/// Reports a cumulative value: the last loaded leaderboard score plus pending plus this level's
	/// targetCoin. For example, 1000 + 80 + 120 reports 1200. When the user is not signed in,
	/// targetCoin is added to the pending total instead.
	/// </summary>
	private void ReportScoreToLeaderboard()
	{
		int lastScore = 0;
		int pendingScore = 0;
		int.TryParse(GetPrefs(Constantss.LeaderBoardPendingScore), out pendingScore);
		if (Social.localUser.authenticated)
		{
			int.TryParse(GetPrefs(Constantss.LeaderBoardLastScoreMy), out lastScore);
			Social.ReportScore(lastScore + pendingScore + targetCoin, Constantss.LeaderBoardId, ReportScoreCallBack);
		}
		else
		{
			SetPrefs(Constantss.LeaderBoardPendingScore, pendingScore + targetCoin + string.Empty);
		}
	}

	/// <summary>
	/// Builds the level-complete screen. It plays the win sound, reports to the leaderboard, pauses
	/// car audio, shows the canvas, lays out the panels, starts the stars, credits targetCoin to
	/// the stored points, hides the car, may advance the completed-level pref, and removes the
	/// spawners. GameOver calls it before it increments currentLevel.
	/// </summary>
	private void SetLevelCompleteUi()
	{
		int completedLevel = 0;
		int points = 0;
		int.TryParse(GetPrefs(Constantss.Completed_Level), out completedLevel);
		int.TryParse(GetPrefs(Constantss.PointsKey), out points);
		try
		{
			if (GetPrefs(Constantss.SoundEnableKey).Trim() == "1")
			{
				audioodd.volume = 1f;
				audioodd.Play();
			}
		}
		catch
		{
		}
		// The leaderboard is updated only when the stored completed-level value is already greater
		// than currentLevel.
		if (completedLevel > currentLevel)
		{
			ReportScoreToLeaderboard();
		}
		try
		{
			// Random.Range with int arguments excludes the upper bound, so the next scene number
			// is 1 to 5.
			PlayerPrefs.SetString(Constantss.Selected_Scene_No, UnityEngine.Random.Range(1, 6) + string.Empty);
			carController.GetAMS().SetGamepause(true);
			carController.GetAMS().StopAudioSource();
		}
		catch
		{
			Debug.Log("UIM");
		}
		levelCompletedCanvas.SetActive(true);
		GameObject starPanal = GameObject.Find("LevelCompletedCanvas/LevelCompletedPanal/StarPanal");
		forLevelCompleteUi = false;
		GameObject coinPanal = GameObject.Find("LevelCompletedCanvas/LevelCompletedPanal/CoinPanall");
		GameObject bonusPanal = GameObject.Find("LevelCompletedCanvas/LevelCompletedPanal/BonusPanal");
		GameObject levelCompleted = GameObject.Find("LevelCompletedCanvas/LevelCompletedPanal/LevelCompleted");
		GameObject buttonPanal = GameObject.Find("LevelCompletedCanvas/LevelCompletedPanal/ButtonPanal");
		// Runs on the first call only. It loads the star frames and records each panel's default
		// position, so later layout offsets start from those defaults.
		if (isCompleteLeveDefPosi)
		{
			GetStarAnimImg();
			starPanDefPosi = starPanal.transform.position;
			levCompletedPanDefPosi = levelCompleted.transform.position;
			levCompButtonsPanDefPosi = buttonPanal.transform.position;
			bonusPanDefPosi = bonusPanal.transform.position;
			levCompletedPanDefPosi = levelCompleted.transform.position;
			levelCompleteCoinDefPosi = coinPanal.transform.position;
			isCompleteLeveDefPosi = false;
		}
		InitStar();
		GameObject coinScoreObject = GameObject.Find("LevelCompletedCanvas/LevelCompletedPanal/CoinPanall/CoinScore");
		if (coinScoreObject != null)
		{
			// Credits targetCoin, not coinScore. For example, 500 stored points and a 120 target
			// show "Total Coins: 620" and save 620.
			coinScoreObject.GetComponent<Text>().text = "Total Coins: " + (points + targetCoin) + string.Empty;
			SetPrefs(Constantss.PointsKey, points + targetCoin + string.Empty);
			GameObject.Find("LevelCompletedCanvas/LevelCompletedPanal/CoinPanall/Current").GetComponent<Text>().text = "Current Coins: " + targetCoin + string.Empty;
			coinScoreText.text = targetCoin + string.Empty;
			Debug.Log("levleel  completetetete: " + alreadyGanedCoin + currentCoinScore + "/" + coinScoreText.text + "/" + currentCoinScore + GetPrefs(Constantss.PointsKey));
		}
		// With no bonus, the bonus panel is hidden and the other panels are placed at offsets from
		// their recorded defaults. The offsets depend on screen height, so the layout closes the
		// gap.
		if (bonus == 0)
		{
			bonusPanal.SetActive(false);
			locV3 = levCompletedPanDefPosi;
			locV3.y -= 30f;
			levelCompleted.transform.position = locV3;
			locV3 = starPanDefPosi;
			if (Screen.height > 1100)
			{
				locV3.y -= 80f;
			}
			else
			{
				locV3.y -= 70f;
			}
			starPanal.transform.position = locV3;
			locV3 = bonusPanDefPosi;
			locV3.y += 50f;
			bonusPanal.transform.position = locV3;
			locV3 = levelCompleteCoinDefPosi;
			// An exact height of 1280 moves the coin panel 140 down. Other heights above 1100 move
			// it 200 down, and heights of 1100 or less move it 120 down.
			if (Screen.height == 1280)
			{
				locV3.y -= 140f;
			}
			else if (Screen.height > 1100)
			{
				locV3.y -= 200f;
			}
			else
			{
				locV3.y -= 120f;
			}
			coinPanal.transform.position = locV3;
			locV3 = levCompButtonsPanDefPosi;
			locV3.y += 20f;
			buttonPanal.transform.position = locV3;
			forLevelCompleteUi = true;
		}
		else
		{
			// The star panel is offset from its current position, not from the recorded default.
			locV3 = starPanal.transform.position;
			if (Screen.height > 1100)
			{
				locV3.y += 35f;
			}
			else
			{
				locV3.y += 20f;
			}
			starPanal.transform.position = locV3;
			GameObject.Find("LevelCompletedCanvas/LevelCompletedPanal/BonusPanal/BonusText").GetComponent<Text>().text = bonus + string.Empty;
		}
		// Cleared so that a later completion starts without this level's bonus.
		bonus = 0;
		fadePanal.SetActive(true);
		if (carController)
		{
			carController.gameObject.SetActive(false);
		}
		// Completed level index advances only when its stored value is below the global level
		// index.
		if (completedLevel < targetCoin / 40)
		{
			// Worked case: a target of 320 gives index 8. A stored 7 becomes 8, and a stored 8
			// stays at 8.
			SetPrefs(Constantss.Completed_Level, completedLevel + 1 + string.Empty);
		}
		// The deferred destroy lets the rest of this frame finish with the spawners and plane
		// still present.
		StartCoroutine(DestroySpawnersAndPlane());
	}

	/// <summary>
	/// Removes both spawners and the plane after the current frame has finished.
	/// </summary>
	private IEnumerator DestroySpawnersAndPlane()
	{
		yield return new WaitForEndOfFrame();
		Destroy(GameObject.Find("CarSpawnerPosition"));
		Destroy(GameObject.Find("CoinSpawnerPosition"));
		Destroy(GameObject.Find("AirPlane"));
	}

	/// <summary>
	/// Moves on to the next level after completion and reloads the play scene. Setting IsNotify to
	/// 1 makes the next scene's TapToStart show the level banner. currentLevel has already been
	/// incremented by GameOver.
	/// </summary>
	public void OnCross()
	{
		Debug.Log("isNotiValue/     :" + GetPrefs(Constantss.IsNotifyValue) + "/" + typeOfGameComplexity + "?" + currentLevel);
		SetPrefs(Constantss.Selected_Scene_No, UnityEngine.Random.Range(1, 6) + string.Empty);
		SetPrefs(Constantss.IsNotify, 1 + string.Empty);
		// Level 6 means level 5 was just finished. Play wraps to level 1 of the next complexity,
		// and after complexity 3 the game returns to level selection. For any other complexity
		// value the level resets to 1 and the complexity is left as it is.
		if (currentLevel == 6)
		{
			currentLevel = 1;
			SetPrefs(Constantss.Selected_Level, 1 + string.Empty);
			switch (typeOfGameComplexity)
			{
			case 1:
				SetPrefs(Constantss.Selected_TypeOfGameComplexity, 2 + string.Empty);
				typeOfGameComplexity = 2;
				break;
			case 2:
				SetPrefs(Constantss.Selected_TypeOfGameComplexity, 3 + string.Empty);
				typeOfGameComplexity = 3;
				break;
			case 3:
				SceneManager.LoadScene("scene_level_selection");
				return;
			}
		}
		else
		{
			SetPrefs(Constantss.Selected_Level, currentLevel + string.Empty);
		}
		// Banner number, for example complexity 2 and level 1 give 5*1+1 = 6.
		SetPrefs(Constantss.IsNotifyValue, 5 * (typeOfGameComplexity - 1) + currentLevel + string.Empty);
		Debug.Log("isNotiValue/     :" + GetPrefs(Constantss.IsNotifyValue) + "/" + typeOfGameComplexity + "?" + currentLevel);
		SceneManager.LoadSceneAsync("scene_one");
	}

	private IEnumerator MakeVisibleCar()
	{
		yield return new WaitForSecondsRealtime(2f);
		carController.gameObject.SetActive(true);
	}

	private void ForAnimGameOver()
	{
	}

	/// <summary>
	/// Ends the run on the game-over path. It picks the next scene number, plays the failure sounds
	/// when sound is enabled, and fills the game-over panel unless the level-complete panel is
	/// already up. It then removes the health bar, the parking canvas, the car and the spawners.
	/// </summary>
	public void GameOverCarCrashZero(string reasonMsg)
	{
		PlayerPrefs.SetString(Constantss.Selected_Scene_No, UnityEngine.Random.Range(1, 6) + string.Empty);
		try
		{
			if (GetPrefs(Constantss.SoundEnableKey) == "1")
			{
				GameObject gameOverSound = Instantiate(Resources.Load("prefab/DummAudio")) as GameObject;
				gameOverSound.GetComponent<AudioSource>().Play();
			}
			GameObject.Find("AudioManager").GetComponent<AudioManagerScript>().PlaySpecialAudio(3);
			Debug.Log("Helllo");
		}
		catch
		{
		}
		if (!levelCompletedCanvas.activeSelf)
		{
			ForAnimGameOver();
			gameOverCanvas.SetActive(true);
			fadePanal.SetActive(true);
			// Drops the first character of the HUD coin text, so "x37" becomes "37".
			gameOverCanvas.transform.Find("LevelCompletedPanal/CurrentCoins").gameObject.GetComponent<Text>().text = "Current Coins : " + coinScoreText.text.Trim().Substring(1);
			int points = 0;
			int.TryParse(GetPrefs(Constantss.PointsKey), out points);
			gameOverCanvas.transform.Find("LevelCompletedPanal/TotalCoins").gameObject.GetComponent<Text>().text = "Total Coins : " + points;
			gameOverCanvas.transform.Find("LevelCompletedPanal/Reson").gameObject.GetComponent<Text>().text = reasonMsg.ToLower();
			buttons[0].gameObject.SetActive(false);
		}
		try
		{
			Destroy(GameObject.Find("UiCanvas/HealthBarSlider"));
			Destroy(GameObject.Find("CanvasForParkingOnly"));
			Destroy(carController.gameObject);
		}
		catch
		{
			Debug.Log("UIM_GOCCZ");
		}
		StartCoroutine(DestroySpawnersAndPlane());
	}

	/// <summary>
	/// Called when the coin target is reached. It plays the matching sound, removes the health bar
	/// and the car, and raises the stored per-complexity best level if currentLevel exceeds it. It
	/// resets the track, shows the level-complete UI unless game over is showing, then increments
	/// currentLevel. The selected level is stored as the next level only when the target was met.
	/// </summary>
	public void GameOver()
	{
		try
		{
			GameObject.Find("AudioManager").GetComponent<AudioManagerScript>().SetONPlay(true);
		}
		catch
		{
		}
		PlayerPrefs.SetString(Constantss.Selected_Scene_No, UnityEngine.Random.Range(1, 6) + string.Empty);
		try
		{
			// Special audio 35 is played when the target has been reached, and 3 when it has not.
			if (currentCoinScore >= targetCoin)
			{
				carController.GetAMS().PlaySpecialAudio(35);
			}
			else
			{
				carController.GetAMS().PlaySpecialAudio(3);
			}
			// Unity defers Destroy until the end of the frame, so carController can still be used
			// further down in this method.
			Destroy(GameObject.Find("UiCanvas/HealthBarSlider"));
			Destroy(carController.gameObject);
		}
		catch
		{
			Debug.Log("UIM)GMEOVER");
		}
		int storedLevel = -1;
		// The stored best level is only ever raised. Only the Simple branch trims the stored text
		// before parsing it.
		switch (typeOfGameComplexity)
		{
		case 1:
			int.TryParse(GetPrefs(Constantss.Simple_CurrentLevel).Trim(), out storedLevel);
			if (currentLevel > storedLevel)
			{
				SetPrefs(Constantss.Simple_CurrentLevel, currentLevel + string.Empty);
			}
			break;
		case 2:
			int.TryParse(GetPrefs(Constantss.Medium_CurrentLevel), out storedLevel);
			if (currentLevel > storedLevel)
			{
				SetPrefs(Constantss.Medium_CurrentLevel, currentLevel + string.Empty);
			}
			break;
		case 3:
			int.TryParse(GetPrefs(Constantss.Hard_CurrentLevel), out storedLevel);
			Debug.Log("obroreorewoer " + storedLevel + "/");
			if (currentLevel > storedLevel)
			{
				SetPrefs(Constantss.Hard_CurrentLevel, currentLevel + string.Empty);
			}
			break;
		}
		utils.Print("obereee " + bonus);
		if (trackMove == null)
		{
			trackMove = GameObject.Find("TrackParentGameObject/Track").GetComponent<TrackMove>();
		}
		trackMove.ResetTrackMovement();
		// SetLevelCompleteUi runs here, before the increment below, so it sees the level that was
		// just played.
		if (!gameOverCanvas.activeSelf)
		{
			SetLevelCompleteUi();
			carController.GetAMS().SetGamepause(true);
		}
		// After a completion, level 3 becomes 4 and 4 is saved. Otherwise the saved level stays at
		// 3.
		currentLevel++;
		if (currentCoinScore >= targetCoin)
		{
			SetPrefs(Constantss.Selected_Level, currentLevel + string.Empty);
			SetPrefs(Constantss.ScoreKey, coinScore + string.Empty);
			SetPrefs(Constantss.CrrntLKey, currentLevel + string.Empty);
		}
		else
		{
			SetPrefs(Constantss.Selected_Level, currentLevel - 1 + string.Empty);
			SetPrefs(Constantss.CrrntLKey, currentLevel - 1 + string.Empty);
		}
		if (carController != null)
		{
			carController.SetMiniMaxX(currentLevel);
		}
		if (currentLevel == 0)
		{
			currentLevel = 1;
		}
		isOver = false;
		utils.Print("oooooo   :" + targetCoin + "/" + targetScore + "/" + GetPrefs(Constantss.CrrntLKey) + "/" + currentLevel);
		if (GameObject.Find("UiCanvas/TopPanal/DummyNow/Effect").activeSelf)
		{
			GameObject.Find("UiCanvas/TopPanal/DummyNow/Effect").SetActive(value: false);
		}
	}

	/// <summary>
	/// Sets every button to isEnable and then flips the first one. SetButton(false) hides all
	/// buttons except buttons[0], and SetButton(true) shows all of them except buttons[0].
	/// </summary>
	private void SetButton(bool isEnable)
	{
		foreach (Button button in buttons)
		{
			button.gameObject.SetActive(isEnable);
		}
		buttons[0].gameObject.SetActive(!isEnable);
	}

	/// <summary>
	/// Counts down in real time while holding Time.timeScale at 0. When the countdown reaches "G O"
	/// it brings the car back, or reloads the scene if the car no longer exists. When the loop ends
	/// it restores the counter, car audio, pause flag and time scale.
	/// </summary>
	private IEnumerator ResumeCounDownTimer(int sec)
	{
		locV3 = pauseGo.transform.position;
		Time.timeScale = 0f;
		pauseGo.SetActive(value: true);
		Text countText = pauseGo.GetComponent<Text>();
		// checkTime starts at the current real time. With sec = 3, "3" shows at once, "2" after 1
		// s, "1" after 2 s, "G O" after 3 s, and the loop ends after 4 s. count always starts at
		// 3, whatever sec is.
		float endPause = Time.realtimeSinceStartup + sec + 1f;
		float checkTime = endPause - sec - 1f;
		int count = 3;
		while (Time.realtimeSinceStartup < endPause)
		{
			Time.timeScale = 0f;
			if (Time.realtimeSinceStartup >= checkTime)
			{
				if (count == 0)
				{
					countText.text = "G O";
					if (carController == null)
					{
						SceneManager.LoadScene("scene_one");
					}
					else if (GameObject.Find("CanvasForParkingOnly/ABV(Clone)/cahnage") == null)
					{
						carController.gameObject.SetActive(value: true);
					}
				}
				else
				{
					countText.text = string.Empty + count--;
				}
				checkTime += 1f;
			}
			yield return 0;
			// Time.timeScale is set to 0 again after each yield, so it stays at zero across frames
			// even if other code changes it in the meantime.
			Time.timeScale = 0f;
		}
		pauseGo.transform.position = locV3;
		pauseGo.SetActive(value: false);
		carController.GetAMS().SetGamepause(false);
		GamePauseDeactivated();
		Time.timeScale = 1f;
		buttons[0].gameObject.SetActive(true);
	}

	/// <summary>
	/// The back action leaves to section selection when either end canvas is showing. Otherwise it
	/// toggles pause.
	/// </summary>
	public void OnBackFromDontDestroyItMan()
	{
		if (gameOverCanvas.activeSelf)
		{
			SceneManager.LoadScene("scene_section_selection");
		}
		else if (levelCompletedCanvas.activeSelf)
		{
			SceneManager.LoadScene("scene_section_selection");
		}
		else
		{
			OnPause();
		}
	}

	/// <summary>
	/// Toggles pause. At time scale 1, with the tap-to-start prompt no longer found, it freezes
	/// time, stops car audio and fuel coroutines, and shows the pause buttons. At any other time
	/// scale it starts the 3 s resume countdown.
	/// </summary>
	public void OnPause()
	{
		if (!isTapToStart)
		{
			return;
		}
		try
		{
			dontDistroyMan.PlayButtonClickSound(GetPrefs(Constantss.SoundEnableKey) == "1");
		}
		catch
		{
			Debug.Log("UIM");
		}
		if (Time.timeScale == 1f)
		{
			// GameObject.Find returns null for missing or inactive objects, so pausing is only
			// possible once the prompt is gone or hidden.
			if (!GameObject.Find("UiCanvas/TapToStart"))
			{
				GamePauseActivated();
				Time.timeScale = 0f;
				carController.GetAMS().StopAudioSource();
				carController.GetAMS().StopStartAudioSource();
				carController.GetAMS().SetGamepause(true);
				SetButton(isEnable: true);
				buttons[0].gameObject.SetActive(true);
				fadePanal.SetActive(true);
				carController.GetFuel().StopAllCoroutines();
			}
		}
		else if (!pauseGo.activeSelf)
		{
			// This branch only runs while the countdown object is inactive, so repeated presses
			// cannot start a second countdown.
			SetButton(isEnable: false);
			StartCoroutine(ResumeCounDownTimer(3));
			fadePanal.SetActive(false);
		}
	}

	/// <summary>
	/// Clears the banner flag so that the reloaded level starts without the level banner.
	/// </summary>
	public void RestartForGameOver()
	{
		SetPrefs(Constantss.IsNotify, 0 + string.Empty);
		SceneManager.LoadSceneAsync("scene_one");
	}

	/// <summary>
	/// Restart rolls back the saved level before the current scene is reloaded by its build index.
	/// </summary>
	public void RestartForLevelCompleted()
	{
		Restart();
		SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
	}

	public void Restart()
	{
		SetPrefs(Constantss.IsNotify, 0 + string.Empty);
		// This undoes GameOver's increment. For example, finishing level 3 saved 4, and this
		// stores 3 again so the same level is replayed.
		SetPrefs(Constantss.Selected_Level, currentLevel - 1 + string.Empty);
		// The level-complete canvas stays up until the scene reloads: hidden, it would let Update
		// complete the level again.
		if (fadePanal.activeSelf)
		{
			gameOverCanvas.SetActive(false);
		}
		try
		{
			dontDistroyMan.PlayButtonClickSound(GetPrefs(Constantss.SoundEnableKey) == "1");
		}
		catch
		{
			Debug.Log("UIM");
		}
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Sets Time.timeScale to 1 and loads the play scene on both paths, so a failure in the click
	/// sound or canvas handling still replays.
	/// </summary>
	public void OnReplay()
	{
		SetPrefs(Constantss.IsNotify, 0 + string.Empty);
		try
		{
			if (fadePanal.activeSelf)
			{
				gameOverCanvas.SetActive(value: false);
			}
			dontDistroyMan.PlayButtonClickSound(GetPrefs(Constantss.SoundEnableKey) == "1");
			Time.timeScale = 1f;
			SceneManager.LoadScene("scene_one");
		}
		catch
		{
			Debug.Log("UIM");
			Time.timeScale = 1f;
			SceneManager.LoadScene("scene_one");
		}
	}

	public void OnQuit()
	{
		SetPrefs(Constantss.IsNotify, 0 + string.Empty);
		try
		{
			dontDistroyMan.PlayButtonClickSound(GetPrefs(Constantss.SoundEnableKey) == "1");
			GameObject.Find("UiCanvas/ButtonsPanel").SetActive(false);
		}
		catch
		{
			Debug.Log("UIM");
		}
		utils.Print("Cuit caleeld");
		SceneManager.LoadScene("scene_main_menu");
	}

	/// <summary>
	/// "yes" quits the application. "no" starts the resume countdown, re-enables the car and hides
	/// the exit prompt. Any other key is ignored.
	/// </summary>
	public void ExitQuestCanvasPressed(string key)
	{
		switch (key)
		{
		case "yes":
			Application.Quit();
			break;
		case "no":
			StartCoroutine(ResumeCounDownTimer(3));
			carController.gameObject.SetActive(value: true);
			exitQuestCanvas.SetActive(false);
			break;
		}
	}

	public bool IsGameOver()
	{
		return isGameOver;
	}

	public bool IsGamePause()
	{
		return isGamePause;
	}

	public void GamePauseActivated()
	{
		isGamePause = true;
	}

	public void GamePauseDeactivated()
	{
		isGamePause = false;
	}

	/// <summary>
	/// isGameOver is set only here. It also makes every button visible.
	/// </summary>
	public void GameOverActivated()
	{
		isGameOver = true;
		foreach (Button button in buttons)
		{
			button.gameObject.SetActive(value: true);
		}
	}

	public void SetTimerupdatable(bool isYs)
	{
	}

	private void FixedUpdate()
	{
	}

	/// <summary>
	/// The action is chosen from the third button's label text. For "Resume", the time scale is set
	/// to 0 first so that OnPause takes its resume branch. Any other label does nothing.
	/// </summary>
	public void OnMainMenu()
	{
		SetPrefs(Constantss.IsNotify, 0 + string.Empty);
		switch (buttons[2].GetComponentInChildren<Text>().text)
		{
		case "Main Menu":
			SceneManager.LoadScene("scene_two");
			break;
		case "Resume":
			Time.timeScale = 0f;
			OnPause();
			break;
		}
	}

	public void OnMainMenuUiPanel()
	{
		SceneManager.LoadScene("scene_two");
	}

	/// <summary>
	/// The stored sound pref is read only after UICommom has handled the press. It is applied to
	/// the car audio only after tap-to-start.
	/// </summary>
	public void OnSoundClick()
	{
		try
		{
			dontDistroyMan.PlayButtonClickSound(GetPrefs(Constantss.SoundEnableKey) == "1");
		}
		catch
		{
			Debug.Log("UIM");
		}
		GameObject.Find("UIManager").GetComponent<UICommom>().onPointerDown("sound");
		if (isTapToStart)
		{
			if (GetPrefs(Constantss.SoundEnableKey) == "1")
			{
				carController.GetAMS().IsSoundOn(true);
			}
			else
			{
				carController.GetAMS().IsSoundOn(false);
			}
		}
	}

	/// <summary>
	/// Called once per collected coin. It raises both counters by one, may grant a first bonus when
	/// the count lands exactly on 27% of the target, and, on higher levels, a second bonus at 35%
	/// or 75%. Reaching the target from a bonus calls GameOver directly.
	/// </summary>
	public void UpdateCoinScore()
	{
		coinScore++;
		currentCoinScore++;
		int threshold = -1;
		coinScoreText.text = "x" + currentCoinScore + string.Empty;
		threshold = Convert.ToInt32(Math.Ceiling(targetCoin * 0.27f));
		// Equality is needed, so the bonus fires only when the count hits the threshold exactly.
		// For example, a target of 120 gives a threshold of 33 and a bonus of 42, so 33 becomes
		// 75. It also needs a collide count of -1 and a level above 0.
		if (currentCoinScore == threshold && carController.GetCarCollideCount() == -1 && currentLevel > 0)
		{
			bonus = 0;
			bonus = Convert.ToInt32(Math.Ceiling(targetCoin * 0.35));
			StartCoroutine(BonusCoinCour());
			currentCoinScore += bonus;
			coinScore += bonus;
			// Only currentCoinScore is capped at the target. coinScore keeps the full bonus.
			if (currentCoinScore > targetCoin)
			{
				currentCoinScore = targetCoin;
				coinScoreText.text = "x" + currentCoinScore;
			}
			gotFirstBonus = true;
			coinScoreText.text = "x" + (alreadyGanedCoin + currentCoinScore);
			coinScoreText.text = "x" + currentCoinScore;
			if (currentCoinScore >= targetCoin)
			{
				carController.GetAMS().SetGamepause(true);
				GameOver();
				congrtsTime = Time.time + 3f;
			}
		}
		threshold = Convert.ToInt32(Math.Ceiling(targetCoin * 0.5f));
		// Returns early for global level index 7 or below, so targets up to 280 never get a second
		// bonus.
		if (reqLevelForSecondBonus <= 7)
		{
			return;
		}
		float share = 0f;
		// After a first bonus, the second one triggers at 75% of the target and pays 20%. Without
		// a first bonus, it triggers at 35% and pays 45%. For example, a target of 320 with a
		// first bonus gives a threshold of 240 and a bonus of 64.
		if (gotFirstBonus)
		{
			threshold = Convert.ToInt32(Math.Ceiling(targetCoin * 0.75f));
			share = 0.2f;
		}
		else
		{
			threshold = Convert.ToInt32(Math.Ceiling(targetCoin * 0.35f));
			share = 0.45f;
		}
		if (currentCoinScore != threshold)
		{
			return;
		}
		int livesLeft = -1;
		// The lives are parsed from the crash counter text. Text that is not a number parses as 0,
		// which blocks the bonus.
		int.TryParse(noOfCrashText.text.Trim(), out livesLeft);
		if (livesLeft > 1)
		{
			isGotDoubleBonus = true;
			bonus = 0;
			bonus = Convert.ToInt32(Math.Ceiling(targetCoin * share));
			StartCoroutine(BonusCoinCour());
			currentCoinScore += bonus;
			coinScore += bonus;
			if (currentCoinScore > targetCoin)
			{
				currentCoinScore = targetCoin;
				coinScoreText.text = "x" + (alreadyGanedCoin + currentCoinScore);
			}
			coinScoreText.text = "x" + currentCoinScore;
			// The bonus is recomputed for the completion panel so that it includes the first bonus
			// when one was earned. For a target of 320 that is 64 + 112 = 176.
			bonus = (int)Math.Ceiling(targetCoin * share);
			if (gotFirstBonus)
			{
				bonus += (int)Math.Ceiling(targetCoin * 0.35f);
			}
			if (currentCoinScore >= targetCoin)
			{
				carController.GetAMS().SetGamepause(true);
				GameOver();
				congrtsTime = Time.time + 3f;
			}
		}
	}

	public void ShowLeaderBoard()
	{
		try
		{
			dontDistroyMan.PlayButtonClickSound(GetPrefs(Constantss.SoundEnableKey) == "1");
		}
		catch
		{
		}
	}

	/// <summary>
	/// Derives the coin target and the second-bonus gate from complexity and level, and resets the
	/// per-level count. For example, complexity 3 and level 2 give index 12 and a target of 480.
	/// With both prefs missing (0 and 0), the target is -200, which Update treats as reached on the
	/// first frame.
	/// </summary>
	private void SetTargetCoin()
	{
		targetCoin = 5 * (typeOfGameComplexity - 1) + currentLevel;
		targetCoin *= 40;
		currentCoinScore = 0;
		textt.gameObject.SetActive(true);
		reqLevelForSecondBonus = targetCoin / 40;
	}

	public int GetTypeOfGameComplexity()
	{
		return typeOfGameComplexity;
	}

	public int GetCurrentLevel()
	{
		return currentLevel;
	}

	/// <summary>
	/// After one realtime second, it colours all three star images, plays the first star sound and
	/// animates star "Start (1)". During that animation it starts the second star when two or more
	/// stars were earned.
	/// </summary>
	private IEnumerator StarCourOne()
	{
		yield return new WaitForSecondsRealtime(1f);
		levelCompletedCanvas.transform.Find("LevelCompletedPanal/StarPanal/Start (2)").GetComponent<Image>().color = mColor;
		levelCompletedCanvas.transform.Find("LevelCompletedPanal/StarPanal/Start").GetComponent<Image>().color = mColor;
		carController.GetAMS().PlayLevelCompletedStarSound(1);
		Image oneImg = GameObject.Find("LevelCompletedCanvas/LevelCompletedPanal/StarPanal/Start (1)").GetComponent<Image>();
		oneImg.color = mColor;
		// Each pass shows two frames, i and then ++i, with one wait between them. With 39 frames
		// the loop shows frames 0 to 37, and the last frame is not shown.
		for (int i = 0; i < starSprites.Length - 1; i++)
		{
			oneImg.sprite = starSprites[i];
			yield return new WaitForSecondsRealtime(mwait);
			oneImg.sprite = starSprites[++i];
			// The check runs on the odd index after ++i. For 39 frames, 39/2+2 = 21, which is
			// reached, so the next star starts partway through this animation.
			if (i == starSprites.Length / 2 + 2 && gainedStarCount >= 2)
			{
				StartCoroutine(StarCourTwo(isGained: true));
			}
		}
	}

	/// <summary>
	/// Animates star "Start" in the same way and chains the third star at frame 21 when three stars
	/// were earned. When called with false, it sets the hollow star sprite instead.
	/// </summary>
	private IEnumerator StarCourTwo(bool isGained)
	{
		Image twoImg = GameObject.Find("LevelCompletedCanvas/LevelCompletedPanal/StarPanal/Start").GetComponent<Image>();
		if (isGained)
		{
			carController.GetAMS().PlayLevelCompletedStarSound(2);
			twoImg.color = mColor;
		}
		if (isGained)
		{
			for (int j = 0; j < starSprites.Length - 1; j++)
			{
				twoImg.sprite = starSprites[j];
				yield return new WaitForSecondsRealtime(mwait);
				twoImg.sprite = starSprites[++j];
				if (j == starSprites.Length / 2 + 2 && gainedStarCount >= 3)
				{
					StartCoroutine(StarCourThree(isGained: true));
				}
			}
		}
		else
		{
			twoImg.sprite = Resources.Load("sprits/start_hollow", typeof(Sprite)) as Sprite;
		}
	}

	/// <summary>
	/// Animates star "Start (2)" without chaining further. When called with false, it sets the
	/// hollow star sprite.
	/// </summary>
	private IEnumerator StarCourThree(bool isGained)
	{
		Image threeImg = GameObject.Find("LevelCompletedCanvas/LevelCompletedPanal/StarPanal/Start (2)").GetComponent<Image>();
		threeImg.color = mColor;
		if (isGained)
		{
			carController.GetAMS().PlayLevelCompletedStarSound(3);
		}
		if (isGained)
		{
			for (int i = 0; i < starSprites.Length - 1; i++)
			{
				threeImg.sprite = starSprites[i];
				yield return new WaitForSecondsRealtime(mwait);
				threeImg.sprite = starSprites[++i];
			}
		}
		else
		{
			threeImg.sprite = Resources.Load("sprits/start_hollow", typeof(Sprite)) as Sprite;
		}
	}

	private void GetStarAnimImg()
	{
		int num = 4;
		// 39 frames loaded with a four-digit numeric suffix starting at 0004; a missing resource
		// leaves a null slot.
		starSprites = new Sprite[39];
		for (int i = 0; i < 39; i++)
		{
			// The first path is "star_01/star_01/star_01_0004" and the 39th ends in "_0042".
			starSprites[i] = Resources.Load("star_01/star_01/star_01_" + (num++).ToString("0000"), typeof(Sprite)) as Sprite;
		}
	}

	/// <summary>
	/// The banner shows only when IsNotify is "1". OnCross sets it to 1, and the restart, replay,
	/// quit and main-menu paths set it to 0.
	/// </summary>
	private void ShowLevelNotify()
	{
		string prefs = GetPrefs(Constantss.IsNotify);
		if (prefs == "1")
		{
			notify.SetActive(true);
			StopCoroutine(AnimateLevelNotify());
			StartCoroutine(AnimateLevelNotify());
		}
	}

	/// <summary>
	/// Shows "Level N", where N comes from the IsNotifyValue pref. It grows the text box from zero,
	/// holds for a second, then moves the banner upward while fading its text and outline until it
	/// passes local y 1000.
	/// </summary>
	private IEnumerator AnimateLevelNotify()
	{
		RectTransform notifyRect = notify.GetComponent<RectTransform>();
		notifyRect.sizeDelta = new Vector3(0f, 0f);
		notify.GetComponent<Text>().text = "Level " + GetPrefs(Constantss.IsNotifyValue);
		yield return new WaitForEndOfFrame();
		notifyRect.localPosition = new Vector3(0f, 0f, 0f);
		notifyRect.sizeDelta = new Vector3(0f, 0f);
		Color textColor = notify.GetComponent<Text>().color;
		textColor.a = 255f;
		textColor.r = 255f;
		textColor.g = 255f;
		textColor.b = 255f;
		notify.GetComponent<Text>().color = textColor;
		// Fifteen steps of 10 grow the box from 0x0 to 150x150.
		for (int m = 0; m < 15; m++)
		{
			yield return new WaitForSecondsRealtime(0.005f);
			notifyRect.sizeDelta = new Vector3(notifyRect.sizeDelta.x + 10f, notifyRect.sizeDelta.y + 10f);
		}
		yield return new WaitForSecondsRealtime(1f);
		Text notifyText = notify.GetComponent<Text>();
		notifyText.color = new Color(notifyText.color.r, notifyText.color.g, notifyText.color.b, 1f);
		CustomOutline outline = notify.GetComponent<CustomOutline>();
		outline.effectColor = new Color(255f, 255f, 255f, 1f);
		// Starting from local y 0, it rises 55 per step, so it takes 19 steps to pass 1000 (18
		// steps reach only 990). The text alpha drops by 2 per second and the outline alpha by 4
		// per second of scaled frame time.
		while (true)
		{
			if (notifyRect.localPosition.y > 1000f)
			{
				notify.SetActive(false);
				break;
			}
			notifyText.color = new Color(notifyText.color.r, notifyText.color.g, notifyText.color.b, notifyText.color.a - Time.deltaTime * 2f);
			outline.effectColor = new Color(255f, 255f, 255f, outline.effectColor.a - Time.deltaTime * 4f);
			locV3 = notifyRect.localPosition;
			locV3.y += 55f;
			notifyRect.localPosition = locV3;
			yield return new WaitForSecondsRealtime(0.001f);
		}
		yield return new WaitForSecondsRealtime(0f);
	}

	/// <summary>
	/// Sets alpha to 0 and then raises it by deltaTime/t each frame until it reaches 1, which takes
	/// about t seconds. It uses scaled time, so it makes no progress while Time.timeScale is 0.
	/// </summary>
	public IEnumerator FadeTextToFullAlpha(float t, Text i)
	{
		i.color = new Color(i.color.r, i.color.g, i.color.b, 0f);
		while (i.color.a < 1f)
		{
			i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a + Time.deltaTime / t);
			yield return null;
		}
	}

	/// <summary>
	/// Sets alpha to 1 and then lowers it by deltaTime/t each frame until it reaches 0. Like the
	/// fade-in, it stalls while Time.timeScale is 0.
	/// </summary>
	public IEnumerator FadeTextToZeroAlpha(float t, Text i)
	{
		i.color = new Color(i.color.r, i.color.g, i.color.b, 1f);
		while (i.color.a > 0f)
		{
			i.color = new Color(i.color.r, i.color.g, i.color.b, i.color.a - Time.deltaTime / t);
			yield return null;
		}
	}
}
