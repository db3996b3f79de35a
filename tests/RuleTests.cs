/*
 * Xunit tests that drive game scenes through a host with scripted commands, then check player
 * prefs, UI text, transforms and component values. Each test builds a scene with Open, Race or a
 * new Host, pushes frames and input through Do, and reads the outcome back. Looped cases rebuild
 * the scene on every pass, so one case's state doesn't leak into the next.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the jobs rest on: their branches and limits.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void TilesMapToTierAndLevel()
    {
        // Each tuple is a tile and its expected tier and level. Tile 5 stays in tier 1 as level 5,
        // while tiles 6 and 11 each start a new tier at level 1.
        foreach (var (tile, tier, level) in new[] { (5, "1", "5"), (6, "2", "1"), (11, "3", "1") })
        {
            Open("scene_level_selection");
            Do("click " + tile + ",Level" + tile + "/unlock");
            Assert.Equal((tier, level), (Pref(Constantss.Selected_TypeOfGameComplexity), Pref(Constantss.Selected_Level)));
        }
    }

    [Fact]
    public void ScrollViewSizesByScreenHeight()
    {
        // At height 1920 the view expects (720/1.5−50, 1920/2.75−50) = (430, about 648.18) at y
        // 305. At height 1000 the width is fixed at 670 and the height is 1000/1.75−50, about
        // 521.43, at y 310.
        foreach (var (height, size, y) in new[] { (1920, new Vector2(720 / 1.5f - 50, 1920 / 2.75f - 50), 305f), (1000, new Vector2(670, 1000 / 1.75f - 50), 310f) })
        {
            host = new Host("scene_level_selection");
            // The height is set before any frame runs, so the layout step reads the new value.
            Screen.height = height;
            Do("frames 1");
            RectTransform view = (RectTransform)Find("Canvas/ScrollView").transform;
            Assert.Equal(size, view.sizeDelta);
            Assert.Equal(y, view.localPosition.y, 3);
        }
    }

    [Fact]
    public void TrackSpeedCapsByTrackAndTheNeedleReadsTheSame()
    {
        foreach (var (track, cap) in new[] { (1, 0.09f), (2, 0.03f) })
        {
            Open("scene_one", (Constantss.Selected_TypeOfGameComplexity, "1"), (Constantss.Selected_Level, "1"), (Constantss.Selected_Scene_No, track + ""));
            Transform needle = Find("UiCanvas/SpeedMeter").transform;
            // The resting needle angle is 360−190−2.7·12/1.55, about 149.10 degrees.
            Assert.Equal(360f - 190f - 2.7f * 12f / 1.55f, needle.eulerAngles.z, 2);
            // Starts the race, holds the gear button at screen point (620, 150), then runs long
            // enough for the speed to reach its cap.
            Do("send UIManager TapToStart", "down UiCanvas/GearButton 620 150", "frames 1000");
            Assert.Equal(cap, Get<TrackMove>("TrackParentGameObject/Track").GetPlus(), 5);
            // Both tracks end at 260 degrees even though their caps differ (0.09 and 0.03).
            Assert.Equal(360f - 460f + 360f, needle.eulerAngles.z, 2);
        }
    }

    [Fact]
    public void BonusesByShareOfTheTarget()
    {
        Race(1, 1);
        // Eleven coins in this race show x25. After one crash, the same eleven coins show only
        // x11.
        for (int i = 0; i < 11; i++) Manager().UpdateCoinScore();
        Assert.Equal("x25", TextOf("UiCanvas/TopPanal/CoinScore"));

        Race(1, 1);
        Do("frames 300");
        Crash(Enemies()[0]);
        for (int i = 0; i < 11; i++) Manager().UpdateCoinScore();
        Assert.Equal("x11", TextOf("UiCanvas/TopPanal/CoinScore"));

        Race(2, 3);
        // Here 87 coins show x199, and 41 more (128 in all) show x304.
        for (int i = 0; i < 87; i++) Manager().UpdateCoinScore();
        Assert.Equal("x199", TextOf("UiCanvas/TopPanal/CoinScore"));
        for (int i = 0; i < 41; i++) Manager().UpdateCoinScore();
        Assert.Equal("x304", TextOf("UiCanvas/TopPanal/CoinScore"));

        Race(2, 2);
        for (int i = 0; i < 76 + 36; i++) Manager().UpdateCoinScore();
        Assert.Equal("x210", TextOf("UiCanvas/TopPanal/CoinScore"));
    }

    [Fact]
    public void StarsFromLivesPickupsAndFuelLeft()
    {
        Race();
        Do("frames 300");
        // Two crashes and a quarter tank leave the first star sprite set and the third one empty.
        foreach (GameObject enemy in Enemies().Take(2)) Crash(enemy);
        Get<Image>("UiCanvas/HealthBarSlider").fillAmount = 0.25f;
        CompleteLevel();
        Do("frames 200");
        Assert.NotNull(Get<Image>("LevelCompletedCanvas/LevelCompletedPanal/StarPanal/Start").sprite);
        Assert.Null(Get<Image>("LevelCompletedCanvas/LevelCompletedPanal/StarPanal/Start (2)").sprite);
    }

    [Fact]
    public void SaveMeIsOfferedOnce()
    {
        GameObject[] enemies = RaceToSaveMe();
        // Accepting the offer sets the alive count to 1. A later crash skips the offer and ends
        // the game with the reason "car is dead".
        Do("send NewCarPlayer SaveMe Yes", "frames 1");
        Assert.Equal("1", TextOf("UiCanvas/AliveText"));
        Crash(enemies[3]);
        Assert.False(Shown("UiCanvas/SaveMe"));
        Assert.Equal("car is dead", TextOf("GameOverCanvas/LevelCompletedPanal/Reson"));
    }

    [Fact]
    public void EnemyLanesAndSizes()
    {
        // The expected scales for the "-3" cars are (0.05625, 0.035365) at height 1280 and
        // (0.0405, 0.04375) at height 1000.
        foreach (var (height, scale) in new[] { (1280, new Vector2(0.09f * 0.625f, 0.055f * 0.643f)), (1000, new Vector2(0.075f * 0.54f, 0.07f * 0.625f)) })
        {
            host = new Host("scene_one");
            PlayerPrefs.SetString(Constantss.Selected_TypeOfGameComplexity, "1");
            PlayerPrefs.SetString(Constantss.Selected_Level, "1");
            Screen.height = height;
            Do("frames 1", "send UIManager TapToStart", "frames 1000");
            // The four lanes are 1.5 apart whatever the screen height.
            Assert.Equal(new[] { -2.5f, -1f, 0.5f, 2f }, Get<CarSpawnerPositionScript>("CarSpawnerPosition").possibleXPositions);
            GameObject[] small = Enemies().Where(c => c.GetComponent<SpriteRenderer>().sprite.name.EndsWith("-3")).ToArray();
            Assert.NotEmpty(small);
            Assert.All(small, c => Assert.Equal(scale, (Vector2)c.transform.localScale));
        }
    }

    [Fact]
    public void FuelPickupsAndParking()
    {
        Race();
        Image fuel = Get<Image>("UiCanvas/HealthBarSlider");
        fuel.fillAmount = 0.2f;
        // At 0.2 fuel, no pickup exists after 10 frames. One appears by frame 30, and there is
        // still only one at frame 150.
        Do("frames 10");
        Assert.Empty(GameObject.FindGameObjectsWithTag("FuelFriend"));
        Do("frames 20");
        Assert.Single(GameObject.FindGameObjectsWithTag("FuelFriend"));
        Do("frames 120");
        Assert.Single(GameObject.FindGameObjectsWithTag("FuelFriend"));
        fuel.fillAmount = 0.8f;
        Do("collide NewCarPlayer tag:FuelFriend");
        // A pickup taken at 0.8 fuel fills the tank to exactly 1.
        Assert.Equal(1f, fuel.fillAmount);

        fuel.fillAmount = 0.001f;
        // With the tank almost empty, holding the gear for 400 frames still leaves the track
        // stopped.
        Do("down UiCanvas/GearButton 620 150", "frames 400");
        Assert.Equal(0f, Get<TrackMove>("TrackParentGameObject/Track").GetPlus());
        Do("collide NewCarPlayer FuelWhenParked(Clone)", "frames 60");
        Assert.Equal(0.5f, fuel.fillAmount, 1);
        Assert.True(Get<TrackMove>("TrackParentGameObject/Track").GetPlus() > 0f);
        // Once refuelled while parked, the slider no longer carries its parked-fuel spawner.
        Assert.Null(Get<SpawnFuelWhenParked>("UiCanvas/HealthBarSlider"));
    }

    [Fact]
    public void PauseWaitsForTapToStart()
    {
        Open("scene_one", (Constantss.Selected_TypeOfGameComplexity, "1"), (Constantss.Selected_Level, "1"));
        // A pause sent before the tap to start changes neither the time scale nor the fade panel.
        Do("send UIManager OnPause", "frames 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("UiCanvas/FadePanal"));
    }
}
