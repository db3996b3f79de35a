/*
 * Scrolls the track texture to simulate driving and turns the speedometer needle to match. Start
 * reads the saved scene number, level and car name. It loads the track material through SetTrack
 * and picks per-frame rates. Nothing moves until SetTapToStart sets the final rates and sets
 * isTapToStart, after which Update runs ForTrackMove every frame. Speed is kept in the static
 * SharedObject.plus: holding the gear (OnGearEnter/OnGearExit) raises it, a constant decay lowers
 * it, and SetCollided makes it shrink each frame. Pause state comes from UIManagerScript and only
 * stops the texture updates.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TrackMove : SharedObject
{
    /// <summary>
    /// Divisor from speed units to meter percent. It stays 0 until SetTapToStart sets it to 0.0003,
    /// or a third of that outside scenes 1, 3 and 4.
    /// </summary>
    private float onePercent;
    public Image fuelMeter;
    public Image speedMeter;
    private Vector3 fuelMeterEular;
    /// <summary>
    /// Captured in Start so SetMeter changes only the z angle and keeps x and y.
    /// </summary>
    private Vector3 speedMeterEular;
    public Text delete;
    public GameObject gearGObj;
    public UIManagerScript uim;
    private NewFlower mFlower;
    /// <summary>
    /// Base speed added on top of plus, so the track scrolls even when no gear is held.
    /// </summary>
    private float plusNormalToBeAdded;
    private float plusToBeAdded;
    /// <summary>
    /// Added to plus each frame while the gear is held.
    /// </summary>
    private float plusToBeAddedOnGear;
    /// <summary>
    /// Subtracted from plus every frame, held or not, so with the gear held the net gain is the
    /// difference between the two rates.
    /// </summary>
    private float plusToBeMinusOnGearRelies;
    /// <summary>
    /// Accumulated scroll distance; it becomes the y of the texture offset.
    /// </summary>
    private float ttime;
    private float genricSpeed;
    /// <summary>
    /// Upper clamp for plus; the value used while driving is set by SetTapToStart.
    /// </summary>
    private float maxPlus;
    private bool isFastSpeed;
    private bool isGamePause;
    private bool isTildMode;
    private bool isGear;
    private bool isCollided;
    private bool isTapToStart;
    private bool isTwoOrFiveTrack;
    private float lll;
    private int scrReqWidth;
    private Vector2 offset;
    private Image gearImg;
    private Material mainMetrials;
    private Rigidbody2D rig2D;
    private AudioManagerScript ams;
    private readonly Vector3 gearPressedScale = new Vector3(0.92f, 0.92f, 0.92f);
    private readonly Vector3 gearReleasedScale = Vector3.one;
    private int cLevel;
    private int cTrankNo;
    /// <summary>
    /// Scene number from prefs. It picks the track in SetTrack, the rate set in SetTapToStart and
    /// the collision penalty.
    /// </summary>
    private int selectedSceneNo = -1;

    private void Start()
    {
        maxPlus = 10f;
        mFlower = GameObject.Find("TrackParentGameObject/Flower").GetComponent<NewFlower>();
        SharedObject.plus = 0f;
        rig2D = gameObject.GetComponent<Rigidbody2D>();
        mainMetrials = GetComponent<Renderer>().material;
        uim = GameObject.Find("UIManager").GetComponent<UIManagerScript>();
        // Fixes an orthographic projection with left -5, right 4.5, bottom -4.9 and top 5.
        Camera.main.projectionMatrix = Matrix4x4.Ortho(-5f, 4.5f, -4.9f, 5f, 0f, 1000f);
        offset = transform.position;
        ttime = 0f;
        scrReqWidth = Screen.width / 3;
        cLevel = -1;
        // TryParse writes 0 on failure, so a missing pref leaves cLevel and selectedSceneNo at 0,
        // and scene 0 loads the "five" track.
        int.TryParse(SharedObject.GetPrefs(Constantss.Selected_Level), out cLevel);
        int.TryParse(SharedObject.GetPrefs(Constantss.Selected_Scene_No), out selectedSceneNo);
        if (selectedSceneNo == 3 || selectedSceneNo == 1 || selectedSceneNo == 1)
        {
            maxPlus = 7f;
        }
        else
        {
            maxPlus = 10f;
        }
        // Ends at 0.2 whichever branch ran; SetTapToStart replaces it before driving starts.
        maxPlus = 0.2f;
        SetTrack(selectedSceneNo);
        isTildMode = InitMode();
        // Car names that are empty or end in "ar" get the else rates; other names are keyed on
        // their last two characters.
        if (!SharedObject.GetPrefs(Constantss.SelectedCarNameKey).EndsWith("ar")
         && SharedObject.GetPrefs(Constantss.SelectedCarNameKey).Length > 0)
        {
            string carName = SharedObject.GetPrefs(Constantss.SelectedCarNameKey);
            string carSuffix = carName.Substring(carName.Length - 2);
            switch (carSuffix)
            {
                case "11":
                case "12":
                case "21":
                case "22":
                case "31":
                case "32":
                    // Only levels 1 to 5 set rates here; any other level leaves both gear rates at
                    // 0, and SetTapToStart then gives them 5E-05.
                    switch (cLevel)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            plusNormalToBeAdded = 0.009f;
                            plusToBeAddedOnGear = 0.0015f;
                            plusToBeMinusOnGearRelies = 0.001f;
                            break;
                    }
                    break;
            }
        }
        else
        {
            plusNormalToBeAdded = 0.009f;
            plusToBeAddedOnGear = 0.0004f;
            plusToBeMinusOnGearRelies = 0.0003f;
        }

        // Zeroed so the track stands still before the tap; SetTapToStart sets it again.
        plusNormalToBeAdded = 0f;
        
        SharedObject.isFuelLow = false;
        fuelMeterEular = fuelMeter.transform.localEulerAngles;
        speedMeterEular = speedMeter.transform.localEulerAngles;
        SetMeter(0f);
    }

    private void Update()
    {
        if (isTapToStart)
        {
            ForTrackMove();
            return;
        }
        // Before the tap the needle rests at SetMeter(12), about -211 degrees.
        SetMeter(12f);
    }

    public bool IsGamePause()
    {
        return uim.IsGamePause();
    }

    private void ForTrackMove()
    {
        try
        {
            // Low fuel forces plus to 0, so the track scrolls only at the base rate.
            if (!SharedObject.isFuelLow)
            {
                if (isGear)
                {
                    SharedObject.plus += plusToBeAddedOnGear;
                }
                // Example with the default rates on scene 1 after SetTapToStart: holding the gear
                // gives +0.00005 − 0.00004 = +0.00001 per frame. Releasing it gives −0.00004 per
                // frame until the clamp stops plus at 0.
                SharedObject.plus -= plusToBeMinusOnGearRelies;
                if (isCollided)
                {
                    // A collision cuts plus on every frame that it stays set: 0.08 falls to 0.04
                    // on scenes 2 and 5, and to 0.06 elsewhere.
                    if (selectedSceneNo == 2 || selectedSceneNo == 5)
                    {
                        SharedObject.plus -= SharedObject.plus / 2f;
                    }
                    else
                    {
                        SharedObject.plus -= SharedObject.plus / 4f;
                    }
                }
                else
                {
                    SharedObject.plus = Mathf.Clamp(SharedObject.plus, 0f, 1f);
                }
                if (!isTapToStart)
                {
                    SharedObject.plus = 0f;
                }
            }
            else
            {
                SharedObject.plus = 0f;
            }
            // Final cap; after SetTapToStart maxPlus is 0.09 or 0.03, which is below the 0..1
            // clamp above.
            SharedObject.plus = Mathf.Clamp(SharedObject.plus, 0f, maxPlus);
            // Scaled by deltaTime so scrolling does not depend on frame rate. For example, a base
            // of about 0.0079 with plus 0 and deltaTime 0.02 moves the texture about 0.0032 per
            // frame.
            float scroll = (plusNormalToBeAdded + SharedObject.plus) * Time.deltaTime * 20f;
            ttime += scroll;
            offset.x = 0f;
            offset.y = ttime;
            // Meter input is total speed divided by onePercent. On scene 1 with plus 0, 0.0079 /
            // 0.0003 ≈ 26, which SetMeter turns into about -235 degrees.
            SetMeter((SharedObject.plus + plusNormalToBeAdded) / onePercent);
            // While paused, plus and ttime keep changing; only the textures stop updating.
            if (!uim.IsGamePause())
            {
                // The track material and the flower get the same offset so they scroll together.
                GetComponent<Renderer>().material.mainTextureOffset = offset;
                if (mFlower != null)
                {
                    mFlower.SetTextureOffset(offset);
                }
            }
        }
        catch
        {
        }
    }

    private void SetMeter(float percentage)
    {
        // The needle turns 2.7 degrees per unit of input/1.55 from -190, clamped to 270 degrees of
        // travel; an input of 155 or more pins it at -460.
        percentage /= 1.55f;
        float restAngle = -190f;
        float needleAngle = restAngle - 2.7f * percentage;
        speedMeterEular.z = Mathf.Clamp(needleAngle, restAngle - 270f, restAngle);
        speedMeter.transform.localEulerAngles = speedMeterEular;
    }

    public void OnGearEnter()
    {
        isGear = true;
        // Mirrors the gear state into the shared flag; SetGear sets only the local one.
        SharedObject.isGearGlobal = isGear;
        gearGObj.transform.localScale = gearPressedScale;
    }

    public void OnGearExit()
    {
        isGear = false;
        SharedObject.isGearGlobal = isGear;
        gearGObj.transform.localScale = gearReleasedScale;
    }

    public bool GetGear()
    {
        return isGear;
    }

    public void SetGear(bool isG)
    {
        isGear = isG;
    }

    /// <summary>
    /// Clears speed and gear but not ttime or the base rate, so the track keeps scrolling at base
    /// speed.
    /// </summary>
    public void ResetTrackMovement()
    {
        SharedObject.plus = 0f;
        isGear = false;
    }

    /// <summary>
    /// Takes the scene number. It loads "materials/track_" plus a suffix and sets a y scale of 10,
    /// or 40 for scenes 2 and 5. Values outside 0–5 keep the bare name and the current scale. If
    /// the material cannot be loaded, the current one stays. It also resets gear and plus and sets
    /// the texture offset to (0, 1).
    /// </summary>
    public void SetTrack(int level)
    {
        string text = "materials/track_";
        Vector3 localScale = transform.localScale;
        offset = new Vector2(0f, 1f);
        switch (level)
        {
            case 0:
                // Scene 0 uses the same material as scene 5, but with scale 10.
                text += "five";
                localScale.y = 10f;
                break;
            case 1:
                text += "qq";
                localScale.y = 10f;
                break;
            case 2:
                text += "two";
                localScale.y = 40f;
                SharedObject.plus = 0f;
                break;
            case 3:
                text += "three";
                localScale.y = 10f;
                break;
            case 4:
                text += "four";
                localScale.y = 10f;
                break;
            case 5:
                text += "five";
                localScale.y = 40f;
                offset.y = 1f;
                break;
        }
        transform.localScale = localScale;
        try
        {
            Material material = Resources.Load(text, typeof(Material)) as Material;
            if (material != null)
            {
                GetComponent<Renderer>().material = material;
                mainMetrials = GetComponent<Renderer>().material;
            }
        }
        catch
        {
            Debug.Log("TrackMove");
        }
        SetGear(false);
        SharedObject.plus = 0f;
        GetComponent<Renderer>().material.mainTextureOffset = offset;
    }

    /// <summary>
    /// Sets isTapToStart to true whatever bool is passed, then derives the final rates. Scenes 1, 3
    /// and 4 cap plus at 0.09. Other scenes divide every rate and onePercent by 3 and cap plus at
    /// 0.03. All rates are then trimmed and rounded to five places; for example, the else-branch
    /// gear rates 0.0004 and 0.0003 become 0.00038 and 0.00026.
    /// </summary>
    public void SetTapToStart(bool isTapToStart)
    {
        plusNormalToBeAdded = 0.009f;
        onePercent = 0.0003f;
        SharedObject.plus = 0f;
        this.isTapToStart = true;
        // Gear rates still at 0 mean Start's car rules matched nothing. Because only zero triggers
        // this reset, a second call trims the existing rates again.
        if (plusToBeAddedOnGear == 0f)
        {
            plusToBeAddedOnGear = 5E-05f;
            plusToBeMinusOnGearRelies = plusToBeAddedOnGear;
        }
        if (selectedSceneNo == 1 || selectedSceneNo == 3 || selectedSceneNo == 4)
        {
            maxPlus = 0.09f;
            isTwoOrFiveTrack = false;
        }
        else
        {
            // For example, the default 5E-05 gear rates become 0.00002 added and 0.00001 removed
            // after the division, trimming and rounding.
            plusNormalToBeAdded /= 3f;
            plusToBeAddedOnGear /= 3f;
            plusToBeMinusOnGearRelies /= 3f;
            maxPlus = 0.03f;
            onePercent /= 3f;
            isTwoOrFiveTrack = true;
        }
        plusNormalToBeAdded -= plusNormalToBeAdded / 8f;
        plusToBeAddedOnGear -= plusToBeAddedOnGear / 20f;
        plusToBeMinusOnGearRelies -= plusToBeMinusOnGearRelies / 8f;
        plusNormalToBeAdded = (float)System.Math.Round(plusNormalToBeAdded, 5);
        plusToBeAddedOnGear = (float)System.Math.Round(plusToBeAddedOnGear, 5);
        plusToBeMinusOnGearRelies = (float)System.Math.Round(plusToBeMinusOnGearRelies, 5);
    }

    /// <summary>
    /// Stays in effect until it is cleared with false; ForTrackMove cuts plus on each frame while
    /// it is set.
    /// </summary>
    public void SetCollided(bool isCollided)
    {
        this.isCollided = isCollided;
    }

    public float GetPlusNormalToBeAdded()
    {
        return plusNormalToBeAdded;
    }

    public float GetPlus()
    {
        return SharedObject.plus;
    }

    private void SetTapToStartForStop()
    {
    }

    /// <summary>
    /// Only clears the shared brake flag; speed is not changed here.
    /// </summary>
    public void OnBreakRelies()
    {
        SharedObject.isBreakPressed = false;
    }

    public void OnBreakPressed()
    {
    }
}
