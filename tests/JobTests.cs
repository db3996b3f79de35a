/*
 * Each fact below starts the game through the GameTest helpers, either Open for a bare scene or
 * Race for a started race, optionally seeding PlayerPrefs first. It then feeds Do command lines
 * (frames, send, click, down/up/drag, collide, trigger, tilt, type, axis) and reads back objects,
 * prefs, the active scene name and console output. Open builds a new Host, so each fact and each
 * later Open or Race inside one fact begins from a freshly loaded scene. Commands that change
 * state are usually followed by "frames N", because the effects the assertions read only appear
 * once frames have run.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of JOBS.md, started as the player starts it.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void J1_MenuMusicFollowsTheSoundToggle()
    {
        // Open has already run one frame, so the sound pref holds its default of "1" and the menu
        // music is playing.
        Open("scene_main_menu");
        AudioSource music = Get<AudioSource>("DontDistroyMan/AudioManager");
        // The click source sits on DontDistroyMan itself, and the music on its child AudioManager.
        AudioSource click = Get<AudioSource>("DontDistroyMan");
        Assert.Equal("1", Pref(Constantss.SoundEnableKey));
        Assert.True(music.isPlaying);
        // Stopping the click first means isPlaying after the press reflects only that press; the
        // asserts expect a click when sound turns off and none when it turns back on.
        click.Stop();
        Do("send MenuButtons onPointerDown sound", "frames 1");
        Assert.Equal("0", Pref(Constantss.SoundEnableKey));
        Assert.True(Shown("Canvas/TopPanal/SoundOffBar"));
        Assert.False(music.isPlaying);
        Assert.True(click.isPlaying);
        click.Stop();
        Do("send MenuButtons onPointerDown sound", "frames 1");
        Assert.Equal("1", Pref(Constantss.SoundEnableKey));
        Assert.False(Shown("Canvas/TopPanal/SoundOffBar"));
        Assert.True(music.isPlaying);
        Assert.False(click.isPlaying);
    }

    [Fact]
    public void J2_MenuButtons()
    {
        Open("scene_level_selection");
        // The notify flag is set after the scene opened, so the "0" read after pressing home comes
        // from the home button.
        PlayerPrefs.SetString(Constantss.IsNotify, "1");
        Do("send LevelMenu onPointerDown home", "frames 1");
        Assert.Equal("scene_main_menu", Scene());
        Assert.Equal("0", Pref(Constantss.IsNotify));
        // One frame lets the main menu start before its MenuButtons receives the exit-no press;
        // the exit canvas must hide and the instructions image show.
        Do("frames 1", "send MenuButtons onPointerDown exitNo_scene_main_menu");
        Assert.False(Shown("Canvas/ExitQuestCanvas"));
        Assert.True(Shown("DontDistroyMan/InstructionsCanvas/Image"));
        Open("scene_level_selection");
        Do("send LevelMenu onPointerDown restart", "frames 1");
        Assert.Equal("scene_main_menu", Scene());
        Do("frames 1", "send MenuButtons onPointerDown exitYes");
        // Engine.quit records the quit request that exitYes makes.
        Assert.True(Engine.quit);
    }

    [Fact]
    public void J3_PlayGamesRefusesSignIn()
    {
        // Log swaps Console.Out, so the refusal must be written while the menu opens, while the
        // leaderboard button is pressed and while ShowLeaderboards runs.
        Assert.Contains("sign-in refused", Log(() => Open("scene_main_menu")));
        Do("send Login Loginn", "frames 2");
        // The login label reads as digits and dots, a slash, then False: the local user is never
        // authenticated.
        Assert.Matches(@"^[\d.]+/False$", TextOf("LoginText"));
        Assert.Contains("sign-in refused", Log(() => Do("send MenuButtons onPointerDown leaderboard")));
        var services = new MyPlayServices();
        Assert.Contains("sign-in refused", Log(() => services.ShowLeaderboards()));
        // Posting a score writes nothing to the log.
        Assert.Equal("", Log(() => services.PostScoreToLoeaderboard(40)));
        // With a null argument, CheckItt leaves no pending score stored.
        services.CheckItt(null);
        Assert.Equal("", Pref(Constantss.LeaderBoardPendingScore));
    }

    [Fact]
    public void J4_LevelSelection()
    {
        Open("scene_level_selection", (Constantss.PointsKey, "120"));
        Assert.Equal("120", TextOf("Canvas/TopPanal/ScoreboardPanal/ScoreText"));
        // Expected size is (720/1.15 − 50, 1280/1.75 − 50), about (576.09, 681.43).
        Assert.Equal(new Vector2(720 / 1.15f - 50, 1280 / 1.75f - 50), ((RectTransform)Find("Canvas/ScrollView").transform).sizeDelta);
        // A locked level leaves the scene and the selected level pref untouched, even after five
        // frames.
        Do("click 15,Level15/lock", "frames 5");
        Assert.Equal("scene_level_selection", Scene());
        Assert.Equal("", Pref(Constantss.Selected_Level));
        // The expected prefs show that level 7 is stored as tier "2" and level "2". The loader
        // appears at once, and scene_one loads within five frames.
        Do("click 7,Level7/unlock", "frames 1");
        Assert.True(Shown("Canvas/Loader"));
        Assert.Equal("2", Pref(Constantss.Selected_TypeOfGameComplexity));
        Assert.Equal("2", Pref(Constantss.Selected_Level));
        // The track number is only required to fall between 1 and 5.
        Assert.InRange(int.Parse(Pref(Constantss.Selected_Scene_No)), 1, 5);
        Do("frames 5");
        Assert.Equal("scene_one", Scene());

        Open("scene_level_selection");
        // Without a PointsKey pref the score label shows "0".
        Assert.Equal("0", TextOf("Canvas/TopPanal/ScoreboardPanal/ScoreText"));
        // With nothing completed, level 3 does not load, while level 1 loads after one frame.
        Do("send ThisScript OnLevelSelected 3", "frames 2");
        Assert.Equal("scene_level_selection", Scene());
        Do("send ThisScript OnLevelSelected 1");
        Assert.Equal("1", Pref(Constantss.Selected_Level));
        Do("frames 1");
        Assert.Equal("scene_one", Scene());

        // Completed_Level "2" is enough to open level 3.
        Open("scene_level_selection", (Constantss.Completed_Level, "2"));
        Do("send ThisScript OnLevelSelected 3", "frames 1");
        Assert.Equal("scene_one", Scene());
    }

    [Fact]
    public void J5_RaceStart()
    {
        // The prefs are set before the first frame, so the race scene reads them as it starts.
        Open("scene_one", (Constantss.Selected_TypeOfGameComplexity, "1"), (Constantss.Selected_Level, "2"),
            (Constantss.Selected_Scene_No, "3"), (Constantss.IsNotify, "1"), (Constantss.IsNotifyValue, "2"));
        var labels = new HashSet<string>();
        // Sixty frames are enough to see all three dotted label states of the tap-to-start prompt
        // cycle.
        for (int i = 0; i < 60; i++)
        {
            Do("frames 1");
            labels.Add(TextOf("UiCanvas/TapToStart"));
        }
        Assert.Equal(new HashSet<string> { "Tap To Start .", "Tap To Start . .", "Tap To Start . . ." }, labels);
        Assert.Equal("3", TextOf("UiCanvas/AliveText"));
        Assert.Equal("x0", TextOf("UiCanvas/TopPanal/CoinScore"));
        Renderer track = Get<Renderer>("TrackParentGameObject/Track");
        // Track number 3 gives the track the material named track_three.
        Assert.Equal("track_three", track.material.name);
        // No traffic spawns before the tap.
        Assert.Empty(GameObject.FindGameObjectsWithTag("EnmyCar"));
        Do("send UIManager TapToStart", "frames 1");
        // With IsNotify set, the tap shows the selected level ("Level 2") and hides the prompt and
        // instruction objects.
        Assert.Equal("Level 2", TextOf("UiCanvas/Notify"));
        Assert.False(Shown("UiCanvas/TapToStart"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("InstructionTag"));
        // The start sound plays while the menu music from the persistent object stops.
        Assert.True(Get<AudioManagerScript>("AudioManager").GetStartArudioSource().isPlaying);
        Assert.False(Get<AudioSource>("DontDistroyMan/AudioManager").isPlaying);
        // After 200 frames the track texture has scrolled, enemies exist and fuel has begun to
        // drain.
        float offset = track.material.mainTextureOffset.y;
        Do("frames 200");
        Assert.NotEqual(offset, track.material.mainTextureOffset.y);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("EnmyCar"));
        Assert.True(Get<Image>("UiCanvas/HealthBarSlider").fillAmount < 1f);
    }

    [Fact]
    public void J6_GearRaisesSpeed()
    {
        Race();
        TrackMove track = Get<TrackMove>("TrackParentGameObject/Track");
        AudioSource engine = Get<AudioManagerScript>("AudioManager").GetAudioSource();
        Transform needle = Find("UiCanvas/SpeedMeter").transform;
        float rest = needle.eulerAngles.z;
        // Holding the gear button at screen point (620,150) shrinks it to 0.92, compared to three
        // decimals.
        Do("down UiCanvas/GearButton 620 150");
        Assert.Equal(0.92f, Find("UiCanvas/GearButton").transform.localScale.x, 3);
        Do("frames 120");
        // After 120 held frames, both the track speed from GetPlus and the engine pitch have risen
        // above these floors.
        float fast = track.GetPlus(), pitch = engine.pitch;
        Assert.True(fast > 0.01f);
        Assert.True(pitch > 0.25f);
        Assert.NotEqual(rest, needle.eulerAngles.z);
        // The flower layer scrolls with exactly the same offset as the track.
        Assert.Equal(Get<Renderer>("TrackParentGameObject/Track").material.mainTextureOffset, Get<Renderer>("TrackParentGameObject/Flower").material.mainTextureOffset);
        // Releasing restores scale 1, and sixty frames later both speed and pitch have dropped
        // below their held values.
        Do("up UiCanvas/GearButton 620 150");
        Assert.Equal(1f, Find("UiCanvas/GearButton").transform.localScale.x);
        Do("frames 60");
        Assert.True(track.GetPlus() < fast);
        Assert.True(engine.pitch < pitch);
    }

    [Fact]
    public void J7_Steering()
    {
        Race();
        Transform car = Find("NewCarPlayer").transform;
        // The drag from (150,250) to (250,250) to (250,150) turns the wheel to 360 − 37.5 = 322.5°
        // and the car to 360 − 7.5 = 352.5°, moving it right of centre.
        Do("down UiCanvas/SteeringWheel 150 250", "drag UiCanvas/SteeringWheel 250 250", "drag UiCanvas/SteeringWheel 250 150", "frames 10");
        Assert.Equal(360f - 37.5f, Find("UiCanvas/SteeringWheel").transform.eulerAngles.z, 1);
        Assert.Equal(360f - 7.5f, car.eulerAngles.z, 1);
        Assert.True(car.position.x > 0f);
        // After release the wheel returns to 0°, sideways velocity is zero and the car keeps y =
        // −3.
        Do("up UiCanvas/SteeringWheel 250 150", "frames 20");
        Assert.Equal(0f, Find("UiCanvas/SteeringWheel").transform.eulerAngles.z, 1);
        Assert.Equal(0f, car.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(-3f, car.position.y);

        // In tilt mode the car carries no SteeringWheelRotation component.
        Race(1, 1, 1, (Constantss.Tild_ModeKey, Constantss.Mode_Tild));
        car = Find("NewCarPlayer").transform;
        Assert.Null(car.GetComponent<SteeringWheelRotation>());
        // A tilt of 0.5 rotates the car within two frames, and thirty frames later it sits exactly
        // at (2, −3, 0).
        Do("tilt 0.5", "frames 2");
        Assert.NotEqual(0f, car.eulerAngles.z);
        Do("frames 30");
        Assert.Equal(new Vector3(2f, -3f, 0f), car.position);

        // Typing into the speed field stores the value under the pref key "HelloOne", and a replay
        // loads it as the TiltAround speed of 300.
        Do("type UiCanvas/TiltPanal/SpeedField 300");
        Assert.Equal("300", Pref("HelloOne"));
        Do("send UIManager OnReplay", "frames 2");
        Assert.Equal(300f, Get<TiltAround>("UiCanvas/TiltPanal").speed);
        // An empty entry clears the pref, and after replay the speed falls back to 500.
        Do("type UiCanvas/TiltPanal/SpeedField", "send UIManager OnReplay", "frames 2");
        Assert.Equal("", Pref("HelloOne"));
        Assert.Equal(500f, Get<TiltAround>("UiCanvas/TiltPanal").speed);
    }

    [Fact]
    public void J8_EnemyTraffic()
    {
        Race();
        // Three hundred frames give the spawner time to put between 2 and 10 cars on the road,
        // each scaled below 0.1 in x.
        Do("frames 300");
        GameObject[] cars = Enemies();
        Assert.InRange(cars.Length, 2, 10);
        Assert.All(cars, c => Assert.True(c.transform.localScale.x < 0.1f));
        // Enemies sorts by descending y, so Last is the nearest car.
        GameObject lowest = cars.Last();
        float y = lowest.transform.position.y;
        Do("frames 10");
        Assert.True(lowest.transform.position.y < y);
        // Wait count from the car's y: for y = 5, (5 + 10) / 0.075 = 200, times 1.2 is 240, plus
        // 60 gives 300 frames. The car is destroyed by then, while traffic keeps 1 to 10 cars.
        Do("frames " + (int)((y + 10f) / 0.075f * 1.2f + 60));
        Assert.True(lowest == null);
        Assert.InRange(Enemies().Length, 1, 10);
    }

    [Fact]
    public void J9_Coins()
    {
        Race();
        // Holding the gear for 720 frames lets enough coins spawn that at least three lie in the
        // lanes at x = −2.3 or x = 1.8.
        Do("down UiCanvas/GearButton 620 150", "frames 720");
        GameObject[] coins = GameObject.FindGameObjectsWithTag("CoinFriend");
        Assert.True(coins.Count(c => Mathf.Abs(c.transform.position.x + 2.3f) < 0.01f || Mathf.Abs(c.transform.position.x - 1.8f) < 0.01f) >= 3);
        // The first spawned coin falls and spins about y over five frames.
        GameObject coin = Find("Coin(Clone)");
        Vector3 position = coin.transform.position;
        float spin = coin.transform.eulerAngles.y;
        Do("frames 5");
        Assert.True(coin.transform.position.y < position.y);
        Assert.NotEqual(spin, coin.transform.eulerAngles.y);
        // An overlapping enemy car hides the coin's sprite, and the sprite returns once the enemy
        // leaves.
        Do("trigger " + coin.name + " tag:EnmyCar");
        Assert.False(coin.GetComponent<SpriteRenderer>().enabled);
        Do("untrigger " + coin.name + " tag:EnmyCar");
        Assert.True(coin.GetComponent<SpriteRenderer>().enabled);
        // When the player picks up a coin, the counter reads x1, the coin is destroyed and at
        // least one of the two particle systems plays.
        Do("trigger NewCarPlayer " + coin.name, "frames 1");
        Assert.Equal("x1", TextOf("UiCanvas/TopPanal/CoinScore"));
        Assert.True(coin == null);
        Assert.Contains(new[] { "Particle System 1", "Particle System 2" }, p => Get<ParticleSystem>(p).isPlaying);
    }

    [Fact]
    public void J10_CrashesCostLives()
    {
        Race();
        // The car is brought up to speed so the crash's slowdown can be measured.
        Do("down UiCanvas/GearButton 620 150", "frames 300");
        GameObject[] enemies = Enemies();
        TrackMove track = Get<TrackMove>("TrackParentGameObject/Track");
        float speed = track.GetPlus();
        // A crash costs one life, counts no vibration, shows CrashEffect and plays the crash
        // sound.
        Do("collide NewCarPlayer " + enemies[0].name);
        Assert.Equal("2", TextOf("UiCanvas/AliveText"));
        Assert.Equal(0, Engine.vibrations);
        Assert.True(Shown("CrashEffect"));
        Assert.True(Get<AudioManagerScript>("AudioManager").GetcarshAudioSource().isPlaying);
        // Six frames later the speed has dropped and the car's collider is disabled.
        Do("frames 6");
        Assert.True(track.GetPlus() < speed);
        Assert.False(Get<PolygonCollider2D>("NewCarPlayer").enabled);
        // After the 130-frame blink the effect is gone and the sprite is enabled again.
        Do("frames 130");
        Assert.False(Shown("CrashEffect"));
        Assert.True(Get<SpriteRenderer>("NewCarPlayer").enabled);
        // Hitting the same car again costs no life; two different cars bring the lives to 0, which
        // shows SaveMe instead of the game-over canvas.
        Crash(enemies[0]);
        Assert.Equal("2", TextOf("UiCanvas/AliveText"));
        Crash(enemies[1]);
        Assert.Equal("1", TextOf("UiCanvas/AliveText"));
        Crash(enemies[2]);
        Assert.Equal("0", TextOf("UiCanvas/AliveText"));
        Assert.True(Shown("UiCanvas/SaveMe"));
        Assert.False(Shown("GameOverCanvas"));
    }

    [Fact]
    public void J11_SaveMeByRewardedAd()
    {
        RaceToSaveMe();
        // Positions are taken before the save, so each car's movement can be compared afterwards.
        GameObject[] cars = GameObject.FindGameObjectsWithTag("EnmyCar");
        float[] ys = cars.Select(c => c.transform.position.y).ToArray();
        // Saving by ad restores one life, keeps the car's sprite and collider and hides SaveMe.
        Do("send NewCarPlayer SaveMe Yes", "frames 1");
        Assert.Equal("1", TextOf("UiCanvas/AliveText"));
        Assert.NotNull(Get<SpriteRenderer>("NewCarPlayer").sprite);
        Assert.NotNull(Get<PolygonCollider2D>("NewCarPlayer"));
        Assert.False(Shown("UiCanvas/SaveMe"));
        // Cars that were at or below y = 1 must be destroyed, and every other car must have moved
        // more than 7 units up.
        Assert.All(cars.Zip(ys), p => Assert.True(p.Second <= 1f ? p.First == null : p.First.transform.position.y > p.Second + 7f));

        RaceToSaveMe();
        // Declining the save leads to game over with the reason "car is dead".
        Do("send NewCarPlayer SaveMe No", "frames 2");
        Assert.Equal("car is dead", TextOf("GameOverCanvas/LevelCompletedPanal/Reson"));
    }

    [Fact]
    public void J12_Fuel()
    {
        Race();
        Image fuel = Get<Image>("UiCanvas/HealthBarSlider");
        Do("frames 60");
        Assert.True(fuel.fillAmount < 1f);
        // Fuel is forced to 0.19 so the low-fuel warnings start.
        fuel.fillAmount = 0.19f;
        Transform icon = Find("UiCanvas/FuelIcon").transform, sign = Find("UiCanvas/ParkingSign").transform;
        var scales = new HashSet<float>();
        var heights = new HashSet<float>();
        // Over 90 frames the fuel icon pulses down to about half size and the parking sign moves;
        // the fuelLow sound plays.
        for (int i = 0; i < 90; i++)
        {
            Do("frames 1");
            scales.Add(icon.localScale.x);
            heights.Add(sign.position.y);
        }
        Assert.InRange(scales.Min(), 0.45f, 0.55f);
        Assert.True(heights.Count > 1);
        Assert.True(Get<AudioManagerScript>("AudioManager").fuelLow.isPlaying);
        // Colliding with a FuelFriend-tagged object refills fuel above 0.6.
        Do("collide NewCarPlayer tag:FuelFriend");
        Assert.True(fuel.fillAmount > 0.6f);

        Race();
        Do("frames 300");
        fuel = Get<Image>("UiCanvas/HealthBarSlider");
        // With almost no fuel, holding the gear leaves the speed at 0 and spawns FuelWhenParked.
        // After 2400 frames the game ends with "insufficient fuel".
        fuel.fillAmount = 0.001f;
        Do("down UiCanvas/GearButton 620 150", "frames 300");
        Assert.Equal(0f, Get<TrackMove>("TrackParentGameObject/Track").GetPlus());
        Assert.NotNull(GameObject.Find("FuelWhenParked(Clone)"));
        Do("frames 2400");
        Assert.Equal("insufficient fuel", TextOf("GameOverCanvas/LevelCompletedPanal/Reson"));
    }

    [Fact]
    public void J13_LevelComplete()
    {
        // The race starts with 100 points, level 5 completed and sound off.
        Race(1, 1, 1, (Constantss.PointsKey, "100"), (Constantss.Completed_Level, "5"), (Constantss.SoundEnableKey, "0"));
        CompleteLevel();
        // Earning 40 coins makes 100 + 40 = 140 total. It also advances the selected level to 2,
        // sets Simple_CurrentLevel to "1" and leaves 40 pending for the leaderboard.
        Assert.Equal("Total Coins: 140", TextOf("LevelCompletedCanvas/LevelCompletedPanal/CoinPanall/CoinScore"));
        Assert.Equal("Current Coins: 40", TextOf("LevelCompletedCanvas/LevelCompletedPanal/CoinPanall/Current"));
        Assert.Equal("140", Pref(Constantss.PointsKey));
        Assert.Equal("2", Pref(Constantss.Selected_Level));
        Assert.Equal("1", Pref(Constantss.Simple_CurrentLevel));
        Assert.Equal("40", Pref(Constantss.LeaderBoardPendingScore));
        // Two hundred frames let the star panel finish filling its sprites.
        Do("frames 200");
        Assert.NotNull(Get<Image>("LevelCompletedCanvas/LevelCompletedPanal/StarPanal/Start (2)").sprite);
        Assert.Equal("star_01_0041", Get<Image>("LevelCompletedCanvas/LevelCompletedPanal/StarPanal/Start (1)").sprite.name);
        // With sound off no AudioManager source plays, and the spawners and plane are gone.
        Assert.DoesNotContain(Find("AudioManager").GetComponents<AudioSource>(), s => s.isPlaying);
        Assert.False(Shown("CarSpawnerPosition") || Shown("CoinSpawnerPosition") || Shown("AirPlane"));
    }

    [Fact]
    public void J14_NextLevelAndRestarts()
    {
        // Completing level 2 when only level 1 was done raises Completed_Level to 2. OnCross then
        // selects level 3, which the next tap announces.
        Race(1, 2, 1, (Constantss.Completed_Level, "1"));
        CompleteLevel();
        Assert.Equal("2", Pref(Constantss.Completed_Level));
        Do("send UIManager OnCross", "frames 2");
        Assert.Equal("3", Pref(Constantss.Selected_Level));
        Do("send UIManager TapToStart", "frames 1");
        Assert.Equal("Level 3", TextOf("UiCanvas/Notify"));

        // Finishing tier 1 level 5 moves on to tier 2 level 1 in scene_one, while finishing tier 3
        // level 5 returns to level selection.
        Race(1, 5);
        CompleteLevel();
        Do("send UIManager OnCross", "frames 1");
        Assert.Equal(("1", "2", "scene_one"), (Pref(Constantss.Selected_Level), Pref(Constantss.Selected_TypeOfGameComplexity), Scene()));
        Race(3, 5);
        CompleteLevel();
        Do("send UIManager OnCross", "frames 1");
        Assert.Equal("scene_level_selection", Scene());

        Race(1, 2);
        CompleteLevel();
        // Restarting after completion keeps the selected level at 2.
        Do("send UIManager RestartForLevelCompleted", "frames 1");
        Assert.Equal(("2", "scene_one"), (Pref(Constantss.Selected_Level), Scene()));
        // Each pause-menu action maps to the scene it should load. Only OnMainMenuUiPanel leaves
        // IsNotify at "1"; every other action resets it to "0".
        var loads = new Dictionary<string, string> { ["RestartForGameOver"] = "scene_one", ["OnReplay"] = "scene_one",
            ["OnQuit"] = "scene_main_menu", ["OnMainMenu"] = "scene_two", ["OnMainMenuUiPanel"] = "scene_two" };
        foreach (var load in loads)
        {
            Race(1, 2, 1, (Constantss.IsNotify, "1"));
            Do("send UIManager OnPause", "send UIManager " + load.Key, "frames 1");
            Assert.Equal(load.Value, Scene());
            Assert.Equal(load.Key == "OnMainMenuUiPanel" ? "1" : "0", Pref(Constantss.IsNotify));
        }
    }

    [Fact]
    public void J15_GameOver()
    {
        Race(1, 1, 1, (Constantss.PointsKey, "80"));
        // The reason arrives as "Car Is Dead" and is shown lowercased.
        Do("send UIManager GameOverCarCrashZero Car Is Dead", "frames 2");
        Assert.True(Shown("GameOverCanvas"));
        Assert.Equal("car is dead", TextOf("GameOverCanvas/LevelCompletedPanal/Reson"));
        // The game-over panel shows 0 current coins and the stored 80 as the total. The car, the
        // fuel bar and the spawners are hidden.
        Assert.Equal("Current Coins : 0", TextOf("GameOverCanvas/LevelCompletedPanal/CurrentCoins"));
        Assert.Equal("Total Coins : 80", TextOf("GameOverCanvas/LevelCompletedPanal/TotalCoins"));
        Assert.False(Shown("NewCarPlayer") || Shown("UiCanvas/HealthBarSlider"));
        Assert.False(Shown("CarSpawnerPosition") || Shown("CoinSpawnerPosition"));
    }

    [Fact]
    public void J16_PauseAndResume()
    {
        Race();
        // Pausing sets timeScale to 0 and shows the fade panel and replay button; Time.time stays
        // frozen across thirty frames.
        Do("send UIManager OnPause", "frames 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("UiCanvas/FadePanal") && Shown("UiCanvas/ButtonsPanel/Replay"));
        float time = Time.time;
        Do("frames 30");
        Assert.Equal(time, Time.time);
        // A second OnPause starts the countdown. The loop, capped at 300 frames, records each new
        // PauseCount text until time runs again.
        Do("send UIManager OnPause");
        var shown = new List<string>();
        for (int i = 0; i < 300 && Time.timeScale == 0f; i++)
        {
            Do("frames 1");
            if (GameObject.Find("PauseCount") is GameObject count && shown.LastOrDefault() != count.GetComponent<Text>().text)
                shown.Add(count.GetComponent<Text>().text);
        }
        Assert.Equal(new[] { "3", "2", "1", "G O" }, shown);
        Assert.Equal(1f, Time.timeScale);
        // The back action pauses again; answering "no" to exit leaves the countdown shown, and
        // "yes" quits.
        Do("send UIManager OnBackFromDontDestroyItMan", "frames 1");
        Assert.Equal(0f, Time.timeScale);
        Do("send UIManager ExitQuestCanvasPressed no", "frames 1");
        Assert.True(Shown("PauseCount"));
        Do("send UIManager ExitQuestCanvasPressed yes");
        Assert.True(Engine.quit);

        Race();
        // After game over, back leads to scene_section_selection.
        Do("send UIManager GameOverCarCrashZero Car is dead", "frames 1", "send UIManager OnBackFromDontDestroyItMan", "frames 1");
        Assert.Equal("scene_section_selection", Scene());
    }

    [Fact]
    public void J17_InGameSoundToggle()
    {
        Race();
        AudioSource engine = Get<AudioManagerScript>("AudioManager").GetAudioSource();
        Do("frames 10");
        Assert.True(engine.isPlaying);
        // The method name is sent with its class prefix. Turning sound off stops the engine and
        // shows the off bar, and turning it on restarts the engine.
        Do("send UIManager UIManagerScript.OnSoundClick", "frames 30");
        Assert.Equal("0", Pref(Constantss.SoundEnableKey));
        Assert.True(Shown("UiCanvas/TopPanal/SoundOffBar"));
        Assert.False(engine.isPlaying);
        Do("send UIManager UIManagerScript.OnSoundClick", "frames 30");
        Assert.Equal("1", Pref(Constantss.SoundEnableKey));
        Assert.False(Shown("UiCanvas/TopPanal/SoundOffBar"));
        Assert.True(engine.isPlaying);

        // Here sound is switched off before the tap, and the engine must stay silent once the race
        // starts.
        Open("scene_one", (Constantss.Selected_TypeOfGameComplexity, "1"), (Constantss.Selected_Level, "1"), (Constantss.Selected_Scene_No, "1"));
        engine = Get<AudioManagerScript>("AudioManager").GetAudioSource();
        Do("send UIManager UIManagerScript.OnSoundClick", "send UIManager TapToStart", "frames 30");
        Assert.False(engine.isPlaying);
    }

    [Fact]
    public void J18_AirplaneFlyover()
    {
        Race();
        // By frame 330 a plane has spawned with scale (1,1,2) and flies left.
        Do("frames 330");
        GameObject plane = Find("Plane(Clone)");
        Assert.Equal(new Vector3(1f, 1f, 2f), plane.transform.localScale);
        float x = plane.transform.position.x;
        Do("frames 10");
        Assert.True(plane.transform.position.x < x);
        // The second prefab in planeGo, instantiated directly, flies upward; 900 frames later both
        // planes are destroyed.
        GameObject fromBottom = Object.Instantiate(Get<AirPlane>("AirPlane").planeGo[1]);
        float y = fromBottom.transform.position.y;
        Do("frames 10");
        Assert.True(fromBottom.transform.position.y > y);
        Do("frames 900");
        Assert.True(plane == null && fromBottom == null);
    }

    [Fact]
    public void J19_SmallBehaviours()
    {
        Open("scene_level_selection");
        Do("frames 120");
        // Pressing home logs a colour in Unity's RGBA text format.
        string log = Log(() => Do("send LevelMenu onPointerDown home", "frames 2"));
        Assert.Contains("RGBA(0.750, 0.000, 0.250, 0.750)", log);
        // The main camera carries a Physics2DRaycaster, which lets pointer events reach 2D
        // colliders.
        Assert.NotNull(Camera.main.GetComponent<Physics2DRaycaster>());
        GameObject blinker = Find("Blinker");
        var states = new List<bool>();
        for (int i = 0; i < 120; i++)
        {
            Do("frames 1");
            states.Add(blinker.activeSelf);
        }
        // Counting changes between consecutive frames, the blinker must toggle 3 to 5 times in 120
        // frames.
        Assert.InRange(states.Zip(states.Skip(1), (a, b) => a != b).Count(changed => changed), 3, 5);
        // A press on SpritDetector writes the current Time.time into TapTime.
        Do("down SpritDetector 10 10");
        Assert.Equal(Time.time.ToString(), TextOf("TapTime"));
        // Holding axis input at 1 for ten frames turns Turner to 15°.
        Do("axis 1", "frames 10");
        Assert.Equal(15f, Find("Turner").transform.eulerAngles.z, 2);
    }
}
