/*
 * Builds, in code, the objects and wiring each scene needs, and hands each builder to SceneManager
 * under its scene name. Register also creates three objects at once and registers them with
 * Engine.Prefab under the paths scripts load. Every builder starts with Common, then makes objects
 * through Make and assigns the public fields the game's scripts read. Objects get their components
 * and fields before Engine.Prefab is called on them. Object names matter, because scripts such as
 * FuelScript and NegativeMove look objects up by name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the objects each scene would hold, named as the game's scripts find them and wired as the
/// inspector would (the engine would load them from scene files, which are not written), and the
/// prefabs the scripts load by path.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.AddScene("scene_main_menu", MainMenu);
        SceneManager.AddScene("scene_level_selection", LevelSelection);
        SceneManager.AddScene("scene_one", SceneOne);
        SceneManager.AddScene("scene_two", () => Empty("scene_two"));
        SceneManager.AddScene("scene_section_selection", () => Empty("scene_section_selection"));
        // Tagged AdMob and given a RewardAdController before it is registered under
        // "prefab/NewAdd".
        GameObject ad = Make("NewAdd", tag: "AdMob");
        ad.AddComponent<RewardAdController>();
        Engine.Prefab(ad, "prefab/NewAdd");
        GameObject bonusCoin = Make("jk");
        bonusCoin.AddComponent<Image>();
        Engine.Prefab(bonusCoin, "prefab/jk");
        GameObject gameOverSound = Make("DummAudio");
        gameOverSound.AddComponent<AudioSource>();
        Engine.Prefab(gameOverSound, "prefab/DummAudio");
    }

    /// <summary>
    /// Every scene object is made here. A null parent leaves the object at the root, x and y are
    /// local, and z is always 0. Activity is set last, so an inactive object is still fully placed.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, string tag = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParentLocal(parent?.transform);
        go.transform.localPosition = new Vector3(x, y, 0f);
        // A null tag keeps whatever tag the new object already has.
        go.tag = tag ?? go.tag;
        go.SetActive(active);
        return go;
    }

    static Text Text(GameObject go, string text = "")
    {
        Text t = go.AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Image(GameObject go)
    {
        return go.AddComponent<Image>();
    }

    /// <summary>The camera, and DontDistroyMan unless one is kept from an earlier scene.</summary>
    static void Common()
    {
        Make("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        // DontDistroyMan calls DontDestroyOnLoad in Start, so after the first scene a keeper is
        // already found and none is added.
        if (GameObject.Find("DontDistroyMan") != null) return;
        GameObject keeper = Make("DontDistroyMan");
        // The click sound plays through an AudioSource on the keeper itself.
        keeper.AddComponent<DontDistroyMan>().buttonClickSound = keeper.AddComponent<AudioSource>();
        GameObject music = Make("AudioManager", keeper);
        music.AddComponent<AudioMainMenu>().audioSource_dum = music.AddComponent<AudioSource>();
        // InstructionsCanvas and its Image are children of the keeper, so they go with it from
        // scene to scene.
        Make("Image", Make("InstructionsCanvas", keeper));
    }

    static GameObject TopPanal(GameObject canvas)
    {
        // Gives TopPanal, SoundOffBar and ScoreboardPanal/ScoreText under the canvas. The top
        // panel is returned so callers can add more children to it.
        GameObject top = Make("TopPanal", canvas);
        Image(Make("SoundOffBar", top));
        Text(Make("ScoreText", Make("ScoreboardPanal", top)));
        return top;
    }

    static void MainMenu()
    {
        Common();
        GameObject canvas = Make("Canvas");
        TopPanal(canvas);
        Make("ExitQuestCanvas", canvas);
        Text(Make("TextOk", canvas));
        Make("MenuButtons").AddComponent<UICommom>();
        // Each main-menu script gets its own Text on the canvas to write into.
        Make("Login").AddComponent<Login>().tdt = Text(Make("LoginText", canvas));
        Make("GPGS").AddComponent<GPGSMy>().texttt = Text(Make("GPGSText", canvas));
        Make("Blinker").AddComponent<ObjectBlinker>().textt = Text(Make("BlinkerText", canvas));
        GameObject detector = Make("SpritDetector");
        // The detector gets a BoxCollider2D alongside its script.
        detector.AddComponent<BoxCollider2D>();
        detector.AddComponent<SpritDetector>().textt = Text(Make("TapTime", canvas));
        Make("GradientExample").AddComponent<ExampleClass>();
        Make("Turner").AddComponent<NewExampleClass>();
    }

    static void LevelSelection()
    {
        Common();
        GameObject canvas = Make("Canvas");
        TopPanal(canvas);
        ((RectTransform)Make("LevelSelect", canvas, 0f, 450f).transform).sizeDelta = new Vector2(600f, 100f);
        LevelSelectionScript script = Make("ThisScript").AddComponent<LevelSelectionScript>();
        // Patch and Loader start inactive.
        script.patch = Make("Patch", canvas, active: false);
        script.loaderImage = Text(Make("Loader", canvas, active: false), "Loading...");
        GameObject scroll = Make("ScrollView", canvas);
        scroll.AddComponent<ScrollViewScript>();
        // The last tile is not open in this build of the scene.
        for (int n = 1; n <= 15; n++)
        {
            // Tiles 1 to 14 are named like "1,Level1/unlock", and tile 15 is "15,Level15/lock".
            Make(n + ",Level" + n + (n < 15 ? "/unlock" : "/lock"), scroll).AddComponent<ImgClickAction>();
        }
        Make("LevelMenu").AddComponent<UICommom>();
    }

    /// <summary>
    /// Scenes with none of the game's scripts get only the camera, the keeper and a log line.
    /// </summary>
    static void Empty(string name)
    {
        Common();
        Debug.Log(name + ": none of the game's scripts lives in this scene");
    }

    /// <summary>
    /// Makes a tagged object with a BoxCollider2D and a SpriteRenderer whose sprite carries the
    /// given name. Callers add scripts and register it themselves.
    /// </summary>
    static GameObject Prefab(string name, string tag, string sprite)
    {
        GameObject go = Make(name, tag: tag);
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    static void SceneOne()
    {
        Common();
        GameObject ui = Make("UiCanvas");
        GameObject fuelBar = Make("HealthBarSlider", ui, 360f, 1230f);
        Image fuelImage = Image(fuelBar);
        FuelScript fuel = fuelBar.AddComponent<FuelScript>();
        fuel.fuelImage = fuelImage;
        // Both fuel pickups are tagged FuelFriend and use the sprite "fuel", and they differ only
        // by script. FuelScript drops fuelPrefab when the tank runs low and fuelWhenParkedPrefab
        // while the car is parked.
        fuel.fuelPrefab = Prefab("Fuel", "FuelFriend", "fuel");
        fuel.fuelPrefab.AddComponent<Fuel>();
        fuel.fuelWhenParkedPrefab = Prefab("FuelWhenParked", "FuelFriend", "fuel");
        fuel.fuelWhenParkedPrefab.AddComponent<FuelWhenParked>();
        Engine.Prefab(fuel.fuelPrefab);
        Engine.Prefab(fuel.fuelWhenParkedPrefab);
        GameObject top = TopPanal(ui);
        // Coin and Effect sit under DummyNow, and Effect also has a Rigidbody2D.
        GameObject dummyNow = Make("DummyNow", top, 600f, 1200f);
        Image(Make("Coin", dummyNow));
        GameObject effect = Make("Effect", dummyNow);
        Image(effect);
        effect.AddComponent<Rigidbody2D>();
        // Starts at "x0" and is given to UIManagerScript as coinScoreText.
        Text coinScore = Text(Make("CoinScore", top), "x0");
        Text tapToStart = Text(Make("TapToStart", ui));
        Image(Make("Image", ui));
        Text(Make("fga", ui));
        GameObject exitQuest = Make("ExitQuestCanvas", ui);
        GameObject buttonsPanel = Make("ButtonsPanel", ui);
        // The buttons keep the order Pause, Replay, MainMenu, so buttons[2] is MainMenu.
        // UIManagerScript gets the array in this order.
        Button[] buttons = new[] { "Pause", "Replay", "MainMenu" }.Select(n => Make(n, buttonsPanel).AddComponent<Button>()).ToArray();
        Text(Make("Label", buttons[2].gameObject), "Main Menu");
        // Blink and FuelLowBlink read the same image that FuelScript fills.
        Image(Make("FuelIcon", ui)).gameObject.AddComponent<Blink>().checkImg = fuelImage;
        Image(Make("ParkingSign", ui)).gameObject.AddComponent<FuelLowBlink>().checkImg = fuelImage;
        Image fuelMeter = Image(Make("FuelMeter", ui));
        Image speedMeter = Image(Make("SpeedMeter", ui));
        GameObject gear = Make("GearButton", ui, 620f, 150f);
        Image(gear);
        GameObject wheel = Make("SteeringWheel", ui, 150f, 150f);
        // The wheel's image and RectTransform both go to SteeringWheelRotation on the car.
        Image wheelImage = Image(wheel);
        Text alive = Text(Make("AliveText", ui));
        // SaveMe starts inactive and is handed to CarController.
        GameObject saveMe = Make("SaveMe", ui, active: false);
        GameObject fade = Make("FadePanal", ui);
        Text target = Text(Make("Target", ui));
        GameObject notify = Make("Notify", ui);
        Text(notify);
        notify.AddComponent<CustomOutline>();
        GameObject tilt = Make("TiltPanal", ui);
        TiltAround tiltAround = tilt.AddComponent<TiltAround>();
        tiltAround.mInputField = Make("SpeedField", tilt).AddComponent<InputField>();
        // Typing in the speed field reaches TiltAround, as its On Value Changed is wired.
        tiltAround.mInputField.onValueChanged.AddListener(text => tiltAround.OnValueChanged());

        GameObject audio = Make("AudioManager");
        AudioManagerScript ams = audio.AddComponent<AudioManagerScript>();
        // Six sources on one object, each given a role by index. Only the start source gets a
        // clip, named "start" and 3 long.
        AudioSource[] sources = Enumerable.Range(0, 6).Select(i => audio.AddComponent<AudioSource>()).ToArray();
        ams.fuelLow = sources[0];
        ams.audioSource_dum = sources[1];
        ams.carshAudioSource = sources[2];
        ams.startArudioSource = sources[3];
        ams.startArudioSource.clip = new AudioClip { name = "start", length = 3f };
        ams.coinGainSound = sources[4];
        ams.buttonClickSound = sources[5];
        // The same fuel image again, so the manager sees the level FuelScript sets.
        ams.fuelImag = fuelImage;

        GameObject crashEffect = Make("CrashEffect");
        crashEffect.AddComponent<SpriteRenderer>();
        // FuelScript finds this object by the name NewCarPlayer, so the name must stay.
        GameObject car = Make("NewCarPlayer", y: -3f);
        car.AddComponent<SpriteRenderer>();
        car.AddComponent<Rigidbody2D>();
        CarController carController = car.AddComponent<CarController>();
        carController.saveMe = saveMe;
        carController.crashEffect = crashEffect;
        carController.AliveText = alive;
        carController.audio = audio;
        SteeringWheelRotation steering = car.AddComponent<SteeringWheelRotation>();
        steering.ui_gameObject = wheelImage;
        steering.rectT = (RectTransform)wheel.transform;
        steering.aliveText_rect = (RectTransform)alive.transform;
        car.AddComponent<Torque>();
        car.AddComponent<SpritBlinkingEffects>();
        ams.car = car;

        GameObject trackParent = Make("TrackParentGameObject");
        GameObject track = Make("Track", trackParent);
        // Both Track and Flower need a Renderer, because NewFlower sets its Renderer's material
        // offset.
        track.AddComponent<Renderer>();
        TrackMove trackMove = track.AddComponent<TrackMove>();
        trackMove.fuelMeter = fuelMeter;
        trackMove.speedMeter = speedMeter;
        trackMove.gearGObj = gear;
        GameObject flower = Make("Flower", trackParent);
        flower.AddComponent<Renderer>();
        flower.AddComponent<NewFlower>();
        // The gear button's pointer down and up reach TrackMove, as its event trigger is wired.
        gear.AddComponent<EventTrigger>().triggers = new List<EventTrigger.Entry>
        {
            Entry(EventTriggerType.PointerDown, trackMove.OnGearEnter),
            Entry(EventTriggerType.PointerUp, trackMove.OnGearExit),
        };

        int[] suffixes = { 3, 5, 8, 10, 12, 13, 14, 15, 16, 17 };
        // NegativeMove finds this spawner by the name CarSpawnerPosition.
        Make("CarSpawnerPosition").AddComponent<CarSpawnerPositionScript>().carGameObjects = Enumerable.Range(0, 16).Select(i =>
        {
            // Sixteen enemies share ten sprites through i % 10. EnemyCar12 takes suffixes[2],
            // which is 8.
            GameObject enemy = Prefab("EnemyCar" + i, "EnmyCar", "Car Racing 2D_Cars_New-" + suffixes[i % suffixes.Length]);
            enemy.AddComponent<Rigidbody2D>();
            enemy.AddComponent<NegativeMove>();
            return Engine.Prefab(enemy);
        }).ToArray();
        GameObject coin = Make("Coin", tag: "CoinFriend");
        coin.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "coin" };
        coin.AddComponent<CoinSpeed>();
        // The array and the coin field hold what Engine.Prefab returns.
        Make("CoinSpawnerPosition").AddComponent<CoinSpawnerPositionScript>().coinGameObject = Engine.Prefab(coin);

        GameObject levelCompleted = Make("LevelCompletedCanvas");
        GameObject panal = Make("LevelCompletedPanal", levelCompleted);
        GameObject stars = Make("StarPanal", panal);
        foreach (string star in new[] { "Start", "Start (1)", "Start (2)" }) Image(Make(star, stars));
        GameObject coinPanal = Make("CoinPanall", panal);
        // CoinScore also exists under TopPanal, so the two are told apart only by their parents.
        Text(Make("CoinScore", coinPanal));
        Text(Make("Current", coinPanal));
        Text(Make("BonusText", Make("BonusPanal", panal)));
        Make("LevelCompleted", panal);
        Make("ButtonPanal", panal);
        // The game-over canvas starts inactive, while the level-completed canvas starts active.
        // LevelCompletedPanal is used under both.
        GameObject gameOver = Make("GameOverCanvas", active: false);
        GameObject gameOverPanal = Make("LevelCompletedPanal", gameOver);
        foreach (string line in new[] { "CurrentCoins", "TotalCoins", "Reson" }) Text(Make(line, gameOverPanal));

        GameObject manager = Make("UIManager");
        // UIManagerScript is found by FuelScript under the name UIManager. All its fields are
        // filled below.
        UIManagerScript uim = manager.AddComponent<UIManagerScript>();
        manager.AddComponent<UICommom>();
        uim.noOfCrashText = alive;
        uim.audioodd = manager.AddComponent<AudioSource>();
        uim.levelCompletedCanvas = levelCompleted;
        uim.exitQuestCanvas = exitQuest;
        uim.fadePanal = fade;
        uim.gameOverCanvas = gameOver;
        uim.tildPanal = tilt;
        uim.tapToStartGo = tapToStart.gameObject;
        uim.notify = notify;
        uim.coinScoreText = coinScore;
        uim.textt = target;
        uim.buttons = buttons;

        // Both planes start at x 6, one at y 4 and one at y -4, at half scale.
        GameObject[] planes = { Make("Plane", x: 6f, y: 4f), Make("PlaneFromBottom", x: 6f, y: -4f) };
        foreach (GameObject plane in planes)
        {
            plane.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            plane.AddComponent<Rigidbody2D>();
        }
        planes[0].AddComponent<AirPlaneMove>();
        planes[1].AddComponent<AirPlaneMoveFromBottom>();
        // planeGo[0] is the top plane and planeGo[1] the bottom one, in the order of planes.
        Make("AirPlane").AddComponent<AirPlane>().planeGo = planes.Select(p => Engine.Prefab(p)).ToArray();
        Text(Make("PauseCount", y: 640f));
        Make("Particle System 1").AddComponent<ParticleSystem>();
        Make("Particle System 2").AddComponent<ParticleSystem>();
        // Sits at y -11 with a BoxCollider2D.
        GameObject destroyer = Make("Destroyer", y: -11f);
        destroyer.AddComponent<BoxCollider2D>();
        destroyer.AddComponent<DestryerScript>();
        Make("Instruction", tag: "InstructionTag");
    }

    /// <summary>
    /// Wraps a parameterless action as a trigger entry, and the event data is ignored. Host.Pointer
    /// invokes entries whose eventID matches, so "down GearButton 0 0" reaches OnGearEnter.
    /// </summary>
    static EventTrigger.Entry Entry(EventTriggerType type, System.Action action)
    {
        var entry = new EventTrigger.Entry { eventID = type };
        entry.callback.AddListener(data => action());
        return entry;
    }
}
