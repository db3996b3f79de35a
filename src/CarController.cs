/*
 * Drives the player's car in a 2D game. Start picks and scales the car sprite from a saved
 * preference, caches the audio, UI, track and fuel objects, adds a polygon collider, and replaces
 * any ad object with a fresh one. Each frame, once tap-to-start is set, Update moves the car by
 * device tilt when tilt mode is on and the game is running, and pins the car inside the x bounds
 * at a fixed y. Fuel and coin contacts are pickups, while contacts with enemy cars count crashes
 * against a life total and play a timed crash effect. At the last life the car either offers a
 * save-me panel backed by a rewarded ad or ends the game, and a granted reward gives one more
 * life, restores the sprite and collider, and clears or pushes back nearby enemies.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
public class CarController : SharedObject, IOnGettingReward
{
    private float rotationZ;
    private float tmpFloat;
    private Vector3 eularAngleTmp;
    private Vector3 mLocalEulerAngles;
    /// <summary>
    /// Save-me panel; while it is active the crash effect does not restart the main audio, and
    /// SaveMe hides it before acting on the answer.
    /// </summary>
    public GameObject saveMe;
    /// <summary>
    /// Sprite chosen in Start, kept so a reward can put it back after the last crash cleared the
    /// renderer's sprite.
    /// </summary>
    private Sprite spr;
    /// <summary>
    /// availAdd is the number of save-me ads still allowed: it starts at 1 and SaveMe lowers it
    /// when an ad is shown, so only one rescue is offered per run.
    /// </summary>
    private int showAdsCount, availAdd;
    private Slider mSlider;
    public GameObject availCrashGO;
    public GameObject crashEffect;
    private bool isRight, isLeft, isAudioPlaying, isTildMode, pressedTapToStart, isTab;
    private bool isForDrag, isParked;
    private float maxX;
    private float sensitivityZ = 150.0f;
    private float rotateDelimeter = 30.0f;
    private float minX;
    /// <summary>
    /// Time at which the main race audio takes over from the start clip: the current time plus the
    /// start clip length minus one second.
    /// </summary>
    private float raceSoundTimer;
    private float fixedY;
    private float carspeed;
    private float minQurZ;
    private float anglChange;
    /// <summary>
    /// noOfCrash is the life total (3, raised by one per reward) and collideCount the crashes so
    /// far, with -1 meaning none yet; the lives shown are noOfCrash minus collideCount.
    /// </summary>
    private int collideCount, noOfCrash;
    /// <summary>
    /// Fuel pickups collected; GetFuelComsumed turns this count into a score from 3 down to 1.
    /// </summary>
    private int fuelConsumed;
    private bool isAlreadyInvoked;
    /// <summary>
    /// Name of the last enemy car that counted as a crash, so repeated contacts with the same car
    /// count once.
    /// </summary>
    private string currentCollideCarName;
    private Vector3 v3Position;
    private Vector3 curentPosi;
    public Text AliveText;
    private GameObject[] availCrashList;
    private Rigidbody2D mRigidbody2D;
    private Quaternion qur;
    private GameObject coliidedGameObject;
    private PolygonCollider2D mPolygonCollider2d;
    public GameObject audio;
    private AudioManagerScript ams;
    private UIManagerScript uiManager;
    private TrackMove trackMove;
    private FuelScript fuelScript;
    private RewardAdController rewardAdController;
    // Use this for initialization
    void Start()
    {
        isLeft = false;
        isRight = false;
        availAdd = 1;
        showAdsCount = 0;
        isCarCrashed = false;
        qur = new Quaternion(0f, 0f, 0f, 0f);
        transform.localEulerAngles = Vector3.zero;
        isAlreadyInvoked = true;
        isFuelLow = false;
        isForDrag = false;
        isParked = false;
        fuelConsumed = 0;
        // The fuel bar is found by its scene path, so the scene must contain
        // UiCanvas/HealthBarSlider for Start to get past this line.
        fuelScript = GameObject.Find("UiCanvas/HealthBarSlider").GetComponent<FuelScript>();
        currentCollideCarName = string.Empty;
        crashEffect.SetActive(false);
        isTab = IsTab();

        pressedTapToStart = false;
        curentPosi = transform.position;
        mRigidbody2D = gameObject.GetComponent<Rigidbody2D>();
        // A saved car name loads that sprite from Resources under sprits/sale; with no saved name,
        // or when the load throws, the CarSale00 sprite is used. A missing resource returns null
        // and leaves the renderer's sprite unchanged.
        if (GetPrefs(Constantss.SelectedCarNameKey).Trim().Length > 0)
        {
            try
            {
                spr = Resources.Load("sprits/sale/" + GetPrefs(Constantss.SelectedCarNameKey).Trim(), typeof(Sprite)) as Sprite;
                if (spr != null)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = spr;
                }
            }
            catch
            {
                spr = Resources.Load("sprits/sale/CarSale00", typeof(Sprite)) as Sprite;
                if (spr != null)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = spr;
                }
                locV3.x = isTab ? 0.12f : 0.13f;
                locV3.y = 0.075f;
                locV3.z = 0f;
                transform.localScale = locV3;
            }

        }
        else
        {
            spr = Resources.Load("sprits/sale/CarSale00", typeof(Sprite)) as Sprite;
            if (spr != null)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = spr;
            }
            locV3.x = isTab ? 0.12f : 0.13f;
            locV3.y = 0.075f;
            locV3.z = 0f;
            transform.localScale = locV3;
        }
        // Any path that left the renderer without a sprite gets CarSale00 here, because the
        // following lines read the sprite name.
        try
        {
            if (gameObject.GetComponent<SpriteRenderer>().sprite == null)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load("sprits/sale/CarSale00", typeof(Sprite)) as Sprite;
            }
        }
        catch { }
        // The last two characters of the sprite name pick the base scale. For example, CarSale21
        // gives "21", which on a phone sets x 0.14 and y 0.08; these are then multiplied by 0.625
        // and 0.643 below, giving 0.0875 by about 0.0514.
        curntCarIndex = gameObject.GetComponent<SpriteRenderer>().sprite.name.Trim().Substring(gameObject.GetComponent<SpriteRenderer>().sprite.name.Trim().Length - 2);
        switch (curntCarIndex)
        {
            case "11":
                locV3.x = isTab ? 0.12f : 0.13f;
                locV3.y = isTab ? 0.08f : 0.075f;
                break;
            case "12":
                locV3.x = isTab ? 0.125f : 0.13f;
                locV3.y = isTab ? 0.08f : 0.07f;
                break;
            case "21":
                locV3.x = isTab ? 0.12f : 0.14f;
                locV3.y = isTab ? 0.09f : 0.08f;
                break;
            case "22":
                locV3.x = isTab ? 0.125f : 0.135f;
                locV3.y = isTab ? 0.09f : 0.075f;
                break;
            case "31":
                locV3.x = isTab ? 0.13f : 0.14f;
                locV3.y = isTab ? 0.09f : 0.075f;
                break;
            case "32":
                locV3.x = isTab ? 0.125f : 0.14f;
                locV3.y = isTab ? 0.09f : 0.08f;
                break;
            default:
                locV3.x = isTab ? 0.12f : 0.12f;
                locV3.y = isTab ? 0.08f : 0.07f;
                break;
        }
        // Tablets and phones use separate shrink factors, and this final scale replaces any scale
        // set in the fallback branches above; for the default case on a tablet, 0.12 times 0.54
        // gives 0.0648 and 0.08 times 0.625 gives 0.05.
        if (isTab)
        {
            locV3.x *= 0.54f;
            locV3.y *= 0.625f;
        }
        else
        {
            locV3.x *= 0.625f;
            locV3.y *= 0.643f;
        }
        locV3.z = 0f;
        transform.localScale = locV3;

        curntCarIndex = gameObject.GetComponent<SpriteRenderer>().sprite.name.Trim().Substring(gameObject.GetComponent<SpriteRenderer>().sprite.name.Trim().Length - 2);

        // The flag is cleared only for a sprite name ending in "ar"; every other name, including
        // the numbered sprites, sets it.
        if (curntCarIndex != "ar")
        {
            isSpecialFuntionality = true;
        }
        else
        {
            isSpecialFuntionality = false;
        }
        // InitObject assigns ams and the other scene references, so it must run before the audio
        // call below and anything else that uses them.
        InitObject();
        ams.StopAudioSource();
        InvokeRepeating("CarLol", Time.time, .2f);
        // The collider is added after the sprite is final, so that its generated outline follows
        // that sprite.
        gameObject.AddComponent<PolygonCollider2D>();
        mPolygonCollider2d = gameObject.GetComponent<PolygonCollider2D>();
        // Fills minX and maxX, which MaintainBoundary clamps against.
        SetMiniMaxX(0);

        try
        {
            // Every object tagged AdMob is destroyed and one fresh ad prefab is created under the
            // name NewAdMob, the name MakeRewarded(false) later finds it by. If this fails, the
            // error is only logged and rewardAdController is left unset.
            GameObject[] adMobObjects = GameObject.FindGameObjectsWithTag("AdMob");
            foreach (GameObject adMobObject in adMobObjects)
            {
                Debug.Log("adddkdksdk  : "+adMobObject.name);
                Destroy(adMobObject);
            }
            GameObject newAdMobPrefab = Instantiate(Resources.Load("prefab/NewAdd")) as GameObject;
            newAdMobPrefab.name = "NewAdMob";
            rewardAdController = newAdMobPrefab.GetComponent<RewardAdController>();
            Debug.Log("Helelelelelelelele   :" + rewardAdController.IsLoaded());
        }
        catch {
            Debug.Log("Helelelelelelelele  catch :" );
        }

    }
    /// <summary>
    /// With get true the car gets one more life: noOfCrash rises by one and collideCount becomes
    /// noOfCrash minus 1, so exactly one life remains (after dying at 3 of 3, noOfCrash is 4 and
    /// collideCount 3). The sprite and collider removed at the last crash come back, enemies near
    /// the car are cleared or pushed back, and fuel resumes. With get false the ad object is
    /// removed and the game ends.
    /// </summary>
    public void MakeRewarded(bool get)
    {
        if (get)
        {
            StartCoroutine(MoveBack());
            fuelScript.SetFuelUpdatable(true);
            ++noOfCrash;
            collideCount = (noOfCrash - 1);
            AliveText.text = "1";
            gameObject.GetComponent<SpriteRenderer>().sprite = spr;
            gameObject.AddComponent<PolygonCollider2D>();
            ams.SetAllTimePlayable(true);
        }
        else
        {
             
            Destroy(GameObject.Find("NewAdMob"));
            uiManager.GameOverCarCrashZero("Car is dead");
        }
    }
    /// <summary>
    /// Waits to the end of the frame, then sorts every enemy by its height relative to the player
    /// car, found by the name NewCarPlayer, with 0 used when that lookup fails.
    /// </summary>
    IEnumerator MoveBack()
    {
        Logger.Log(this, "MoveBack");
        yield return new WaitForEndOfFrame();
        GameObject[] enmyCars = GameObject.FindGameObjectsWithTag("EnmyCar");
        Logger.Log(this, "MoveBack    :  enmyCars: " + enmyCars.Length);
        float yPosition;
        try
        {
            yPosition = GameObject.Find("NewCarPlayer").GetComponent<CarController>().transform.position.y;
        }
        catch
        {
            yPosition = 0f;
        }
        Logger.Log(this, "MoveBack    :  enmyCars: " + enmyCars.Length + "/ PositionnYYY" + yPosition);
        CarSpawnerPositionScript carSpawnerPositionScript = GameObject.Find("CarSpawnerPosition").GetComponent<CarSpawnerPositionScript>();
        // Example with the player at y -3: an enemy at y 0.5 gives -3.5 and is destroyed, while
        // one at y 2 gives -2 and is moved back.
        foreach (GameObject enmyCar in enmyCars)
        {
            // An enemy whose y minus 4 is at or below the player's y is destroyed and the spawner
            // count is decremented; every other car is moved back.
            if (enmyCar.transform.position.y - 4f <= yPosition)
            {
                carSpawnerPositionScript.DecrementCount();
                Destroy(enmyCar);
            }
            else
            {
                enmyCar.GetComponent<NegativeMove>().MoveBackForParkignAndSaveMe();
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        // The handover from start audio to race audio runs until ForSound has switched once.
        if (isAudioPlaying && pressedTapToStart)
        {
            ForSound();
        }
        // Tilt steering only while the game is neither paused nor over and tilt mode was read at
        // tap-to-start.
        if (!uiManager.IsGamePause() && !uiManager.IsGameOver() && isTildMode)
        {
            AccelerometerWithMove(0.03f);
        }
        // The position is clamped every frame, parked or not, after any tilt move made in the same
        // frame.
        MaintainBoundary();
        if (!isParked)
        {
            MaintainBoundary();
        }
    }

    public void SetParked(bool parked)
    {
        isParked = parked;
    }

    private void FixedUpdate()
    {
    }
    public bool GetGear()
    {
        return trackMove.GetGear();
    }
    /// <summary>
    /// Sets three lives, collideCount -1 for no crashes yet, the fixed y of -3 and the race-audio
    /// switch time; for a 4-second start clip at time 10, the switch is due at 13. Scene objects
    /// are found by the names UIManager and Track.
    /// </summary>
    private void InitObject()
    {
        carspeed = 3.5f;
        noOfCrash = 3;
        fixedY = -3;
        uiManager = GameObject.Find("UIManager").GetComponent<UIManagerScript>();
        trackMove = GameObject.Find("Track").GetComponent<TrackMove>();
        ams = audio.GetComponent<AudioManagerScript>();
        isAudioPlaying = false;
        collideCount = -1;
        raceSoundTimer = Time.time + ams.GetStartArudioSource().clip.length - 1.0f;
        noOfCrash = 3;
        AliveText.text = noOfCrash + string.Empty;
    }
    private void ForSound()
    {
        // Plays the main audio once and clears isAudioPlaying, so Update stops calling here until
        // tap-to-start sets it again.
        if (Time.time >= raceSoundTimer && pressedTapToStart)
        {
            isAudioPlaying = false;
            ams.PlayAudioSource();
        }
    }
    public AudioManagerScript GetAMS()
    {
        return ams;
    }
    private void SetCurrentSceneName()
    {
    }
    private void AdMobSetting()
    {

    }
    /// <summary>
    /// Readings inside plus or minus 0.025 are ignored; above that, the car moves by the raw x
    /// reading along its own x axis each frame (a reading of 0.1 moves it 0.1 units) with no time
    /// scaling, and MaintainBoundary then clamps it.
    /// </summary>
    private void AccelerometerWithMove(float code)
    {
        if (pressedTapToStart)
        {
            float tiltX = Input.acceleration.x;
            if (tiltX > 0.025f || tiltX < -0.025f)
            {
                transform.Translate(Input.acceleration.x, 0f, 0f);
            }
        }
    }
    /// <summary>
    /// Runs ten steps on real time, so a zero time scale does not stall it: steps 1 to 7 change
    /// alpha and scale every 0.05 s, and steps 8 to 10 wait 0.1 s each, about 0.65 s in all. The
    /// track is marked collided for that time.
    /// </summary>
    IEnumerator PlayCrashEffect()
    {
        crashEffect.SetActive(true);
        trackMove.SetCollided(true);
        locV3 = transform.position;
        // The effect is placed one unit above the car and at z -2.
        locV3.y++;
        locV3.z = -2f;

        crashEffect.transform.position = locV3;
        crashEffect.transform.localScale = Vector3.zero;
        SpriteRenderer img = crashEffect.GetComponent<SpriteRenderer>();
        img.color = new Color32(255, 255, 255, 255);
        for (int eachIndex = 1; eachIndex <= 10; eachIndex++)
        {
            locV3 = crashEffect.transform.localScale;
            switch (eachIndex)
            {
                case 1:
                    img.color = new Color32(255, 255, 255, 127);
                    locV3.x = 0.05f;
                    locV3.y = 0.05f;
                    crashEffect.transform.localScale = locV3;
                    yield return new WaitForSecondsRealtime(0.05f);
                    break;
                case 2:
                    img.color = new Color32(255, 255, 255, 222);
                    locV3.x = 0.07f;
                    locV3.y = 0.07f;
                    crashEffect.transform.localScale = locV3;
                    yield return new WaitForSecondsRealtime(0.05f);
                    break;
                case 3:
                    img.color = new Color32(255, 255, 255, 255);
                    locV3.x = 0.1f;
                    locV3.y = 0.1f;
                    crashEffect.transform.localScale = locV3;
                    yield return new WaitForSecondsRealtime(0.05f);
                    break;
                case 4:
                    img.color = new Color32(255, 255, 255, 222);
                    // Step 4 grows from the current scale, 0.1 after step 3, to 0.19.
                    locV3 = crashEffect.transform.localScale;
                    locV3.x = locV3.x + 0.09f;
                    locV3.y = locV3.y + 0.09f;
                    crashEffect.transform.localScale = locV3;
                    yield return new WaitForSecondsRealtime(0.05f);
                    break;
                case 5:
                    img.color = new Color32(255, 255, 255, 127);
                    locV3.x = .4f;
                    locV3.y = .4f;
                    crashEffect.transform.localScale = locV3;
                    yield return new WaitForSecondsRealtime(0.05f);
                    break;
                case 6:
                    img.color = new Color32(255, 255, 255, 140);

                    locV3 = crashEffect.transform.localScale;
                    locV3.x = .3f;
                    locV3.y = .3f;
                    crashEffect.transform.localScale = locV3;
                    yield return new WaitForSecondsRealtime(0.05f);
                    break;
                case 7:
                    img.color = new Color32(255, 255, 255, 255);
                    locV3 = crashEffect.transform.localScale;
                    locV3.x = .25f;
                    locV3.y = .25f;
                    crashEffect.transform.localScale = locV3;
                    yield return new WaitForSecondsRealtime(0.05f);
                    break;
                default:
                    yield return new WaitForSecondsRealtime(0.1f);
                    break;

            }

            if (eachIndex == 10)
            {
                crashEffect.SetActive(false);

                trackMove.SetCollided(false);
                // The main audio resumes only when the save-me panel is not showing, since the
                // last crash opens that panel.
                if (!saveMe.activeSelf)
                {
                    ams.PlayAudioSource();
                }

            }

        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Coins are triggers: particles play at the coin, the coin is destroyed, the score rises
        // and special sound 5 plays.
        if (collision.gameObject.tag == "CoinFriend")
        {

            PlayCoinParticles(collision.gameObject.transform.position);
            Destroy(collision.gameObject);
            uiManager.UpdateCoinScore();
            GetAMS().PlaySpecialAudio(5);
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        dummy(collision);
        switch (collision.gameObject.tag)
        {

            // Each fuel pickup refills fuel and counts toward GetFuelComsumed.
            case "FuelFriend":
                fuelScript.IncreaseFuel();
                Destroy(collision.gameObject);
                fuelConsumed += 1;
                break;

            // Every contact with an enemy marks the car crashed and may vibrate, but a crash is
            // counted only when the enemy's name differs from the last counted one.
            case "EnmyCar":
                SetCarCarsh(true);
                if (GetPrefs(Constantss.VibrateEnableKey) == Constantss.Vibrate_ON && !Application.isEditor)
                {
                    Handheld.Vibrate();
                }
            if (currentCollideCarName.Length == 0 || currentCollideCarName != collision.gameObject.name)
            {
                currentCollideCarName = collision.gameObject.name;
                StartCoroutine(PlayCrashEffect());
                if (GetPrefs(Constantss.VibrateEnableKey) == Constantss.Vibrate_ON)
                    Handheld.Vibrate();
                // From -1 (no crash), the first crash goes straight to 1, so the lives shown drop
                // from 3 to 2.
                if (collideCount == -1)
                {
                    collideCount = 1;
                }
                else
                {
                    collideCount++;
                }
                ams.StopAudioSource();
                ams.PlayCrashAudioSource(true);
                AliveText.text = (noOfCrash - collideCount) + string.Empty;
                // On the last life, with an ad loaded and availAdd above 0, the car's collider and
                // sprite are removed, fuel and timer stop, and the save-me panel opens for SaveMe;
                // otherwise fuel drops and the game ends at once.
                if (collideCount == noOfCrash)
                {
                    ams.SetAllTimePlayable(false);
                    if (rewardAdController.IsLoaded() && availAdd >0)
                    {
                        saveMe.SetActive(true);
                        fuelScript.SetFuelUpdatable(false);
                        uiManager.SetTimerupdatable(false);
                        Destroy(gameObject.GetComponent<PolygonCollider2D>());
                        gameObject.GetComponent<SpriteRenderer>().sprite = null;
                        try
                        {
                            trackMove.OnGearExit();
                        }
                        catch { }
                        saveMe.SetActive(true);
                    }
                    else
                    {
                        ams.PlayCrashAudioSource(true);
                        AliveText.text = (noOfCrash - collideCount) + string.Empty;
                        fuelScript.DecreaseFuelCarCrash();
                        MakeRewarded(false);
                    }
                }
            }
            break;
        }
    }
    private void dummy(Collision2D collision)
    {
    }
    public int GetCarCollideCount()
    {
        return collideCount;
    }
    private void PlayCoinParticles(Vector3 position)
    {
        // Random.Range with int bounds excludes the upper bound, so this names Particle System 1
        // or Particle System 2, and the chosen object must exist in the scene.
        string particleName = "Particle System " + UnityEngine.Random.Range(1, 3);
        position.y++;
        ParticleSystem particles = GameObject.Find(particleName).GetComponent<ParticleSystem>();
        GameObject.Find(particleName).transform.position = position;
        particles.Play();
    }
    public void MoveLeft()
    {
    }

    public void MoveRight()
    {
    }

    public void MoveZero()
    {
    }

    /// <summary>
    /// Element 0 of the returned pair becomes minX and element 1 becomes maxX.
    /// </summary>
    public void SetMiniMaxX(int currentLevel)
    {
        float[] minMax = GetMiniMaxX(0);
        minX = minMax[0];
        maxX = minMax[1];
    }
    /// <summary>
    /// Clamps x into the range minX to maxX, forces y to fixedY and keeps z; with bounds -2 and 2,
    /// an x of 2.7 becomes 2.
    /// </summary>
    void MaintainBoundary()
    {
        v3Position = gameObject.transform.position;
        v3Position.x = Mathf.Clamp(gameObject.transform.position.x, minX, maxX);
        v3Position.y = fixedY;
        gameObject.transform.position = v3Position;
    }
    void CarLol()
    {
    }
    /// <summary>
    /// Passing true resets the race-audio switch time from now, starts the start clip and sets tap
    /// state in the audio and fuel scripts. Tilt mode is read in either case, and a Torque
    /// component on the car, if present, is notified, with any exception from that call swallowed.
    /// </summary>
    public void SetPressedTapToStart(bool pressedTapToStart)
    {
        this.pressedTapToStart = pressedTapToStart;
        isAudioPlaying = pressedTapToStart;
        if (pressedTapToStart)
        {
            raceSoundTimer = Time.time + ams.GetStartArudioSource().clip.length - 1.0f;
            ams.PlayStartAudioSource();
            ams.SetTapToStart(true);
            fuelScript.SetTapToStart(true);
        }
        isTildMode = InitMode();
        try
        {
            this.gameObject.GetComponent<Torque>().SetTapToStart();
        }
        catch { }
    }
    /// <summary>
    /// Resetting this name lets the next contact with the same car count as a new crash.
    /// </summary>
    public void SetCurrentCollideCarnAME(string currentCollideCarName)
    {
        this.currentCollideCarName = currentCollideCarName;
    }
    public FuelScript GetFuel()
    {
        return fuelScript;
    }
    /// <summary>
    /// Remaining lives of 1 or 2 are returned as they are; any other value, including 3, 0 and the
    /// 4 given while collideCount is still -1, returns 3.
    /// </summary>
    public int GetAvailCrash()
    {
        switch (noOfCrash - collideCount)
        {
            case 1:
                return 1;
            case 2:
                return 2;
            default:
                return 3;
        }
    }
    /// <summary>
    /// Inverse of fuel pickups: none gives 3, one gives 2, and two or more give 1.
    /// </summary>
    public int GetFuelComsumed()
    {
        switch (fuelConsumed)
        {
            case 0:
                return 3;
            case 1:
                return 2;
            case 2:
                return 1;
            default:
                return 1;
        }
    }
    /// <summary>
    /// Ends with isAlreadyInvoked as the opposite of isLow, whatever the branch above set.
    /// </summary>
    public void IsFuelLow(bool isLow)
    {
        isFuelLow = isLow;
        if (isLow && isAlreadyInvoked)
        {
            isAlreadyInvoked = false;
        }
        isAlreadyInvoked = !isLow;
    }
    /// <summary>
    /// Same life grant as MakeRewarded, but without moving enemies back or changing audio
    /// playability; with get false the game ends.
    /// </summary>
    public void OnGettingReward(bool get)
    {
        if (get)
        {
            fuelScript.SetFuelUpdatable(true);
            ++noOfCrash;
            collideCount = (noOfCrash - 1);
            AliveText.text = "1";
            gameObject.GetComponent<SpriteRenderer>().sprite = spr;
            gameObject.AddComponent<PolygonCollider2D>();
        }
        else { uiManager.GameOverCarCrashZero("Car is dead"); }
    }
    /// <summary>
    /// Adds a new collider shaped from the current sprite, as a reward does after the last crash
    /// removed it.
    /// </summary>
    public void AddItCollider()
    {
        gameObject.AddComponent<PolygonCollider2D>();

    }
    /// <summary>
    /// Only the exact string "Yes" tries the ad. Any other message, an ad that is not loaded, or an
    /// exception while showing the ad, ends the game through OnGettingReward(false).
    /// </summary>
    public void SaveMe(string msg)
    {
        saveMe.SetActive(false);
        if (msg == "Yes")
        {
            try
            {
                // Enemies are moved back as soon as the player answers Yes, before the ad result
                // is known.
                StartCoroutine(MoveBack());
                // If the ad is not loaded here, the game ends and the allowance is kept.
                if (rewardAdController.IsLoaded())
                {
                    // Showing an ad uses up the single allowance, so a later last crash skips the
                    // panel and ends the game.
                    rewardAdController.GiveMeReward(this, "Car is dead");
                    availAdd--;
                }
                else
                {
                    OnGettingReward(false);
                }
            }
            catch {
                OnGettingReward(false);
            }
        }else
        {
            OnGettingReward(false);
        }
    }
    private void RotateZZ(int direction)
    {
    }
}
