/*
 * Gives its subclasses a common set of static game flags and positions, PlayerPrefs string
 * helpers, a screen-height test and small coroutines. Because the flags are static, Start on any
 * instance resets isCarCrashed and isGearGlobal for everyone and sets the frame rate to 60.
 * SetCarCarsh raises the crash flag and starts a coroutine that clears it again after two
 * real-time seconds. Set, Get, SetPrefs and GetPrefs store and read strings under PlayerPrefs
 * keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static fields are shared by every instance and subclass; only utils and globalSpped are per
/// component.
/// </summary>
public class SharedObject : MonoBehaviour
{
    public static bool isFuelLow;
    public static bool isCarCrashed;
    public static bool isBreakPressed;
    [HideInInspector]
    public static Vector3 locationVector;
    public static Vector3 playerCarPosition;
    public static string curntCarIndex = string.Empty;
    [HideInInspector]
    public static Quaternion mQuaternion;
    public static bool isSpecialFuntionality;
    [HideInInspector]
    public static GameObject cachedGameObject;
    public static float tmpFlaot;
    public static float plus;
    [HideInInspector]
    public static float bkSpeed;
    [HideInInspector]
    public static Vector3 locV3;
    [HideInInspector]
    public static GameObject locGObj;
    [HideInInspector]
    Utils utils;

    //global isGear
    public static bool isGearGlobal;
    [HideInInspector]
    public float globalSpped;

    public void SetCarCarsh(bool isCrashed)
    {
        isCarCrashed = isCrashed;
        // Each call starts its own coroutine. If an earlier call's timer ends first, it clears the
        // flag before a later call's two seconds are up.
        StartCoroutine(ResetCarCrashBool());
    }

    IEnumerator ResetCarCrashBool()
    {
        // WaitForSecondsRealtime ignores Time.timeScale, so the flag clears even while the game is
        // paused or slowed.
        yield return new WaitForSecondsRealtime(2f);
        isCarCrashed = false;
    }

    // Use this for initialization
    void Start()
    {
        utils = Utils.GetInstance();
        isCarCrashed = false;
        isGearGlobal = false;
        Application.targetFrameRate = 60;
        // A captureFramerate of 60 makes Time advance by a fixed 1/60 s per frame, however long
        // the frame really takes.
        Time.captureFramerate = 60;
    }

    public void Set(string key, string value)
    {
        SetPrefs(key, value);
    }

    public string Get(string key)
    {
        return GetPrefs(key);
    }


    public void SetPrefs(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        // Saving right away writes the value to disk now, not only on a normal quit.
        PlayerPrefs.Save();
    }

   internal static void CameraProject()
    {
        // Replaces the main camera's projection with an orthographic box: x from -5 to 4.5, y from
        // -4.9 to 5, depth from 0 to 1000.
        Camera.main.projectionMatrix = Matrix4x4.Ortho(-5, 4.5f, -4.9f, 5, 0, 1000);
    }

    public static string GetPrefs(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public float[] GetMiniMaxX(int ff)
    {
        return CommonNonMono.Get().GetMiniMaxX();
    }

    public bool InitMode()
    {
        // True only when the string stored under Tild_ModeKey equals Mode_Tild exactly.
        return GetPrefs(Constantss.Tild_ModeKey).Equals(Constantss.Mode_Tild);
    }

    public int GeTypeOfGameComplexity()
    {
        int complexity = 0;
        // complexity stays 0 when the stored value is missing or not a number.
        int.TryParse(GetPrefs(Constantss.Selected_TypeOfGameComplexity), out complexity);
        return complexity;
    }

    public void SetMyResolution()
    {
        Resolution[] resolutions = Screen.resolutions;

        Screen.SetResolution(resolutions[0].width, resolutions[0].height, true);


        // screen resolution code
        Screen.SetResolution(1000, 1000, true);
    }


    public static bool IsTab()
    {
        // For example, a height of 1080 returns true and 1280 returns false; the boundary value
        // 1100 itself returns true.
        if (Screen.height > 1100)
        {
            return false;
        }
        return true;
    }

    public IEnumerator MakeItHide(float delayMilli, GameObject go, GameObject collider)
    {
        // The two waits together pause about 0.05 s of real time before hiding go and destroying
        // collider.
        yield return new WaitForSecondsRealtime(0.0001f);
        yield return new WaitForSecondsRealtime(0.05f);
        // go is only deactivated if it is still active. The collider object is destroyed in either
        // case.
        if (go.activeSelf)
        {
            go.SetActive(false);
        }
        Destroy(collider);
    }
}
