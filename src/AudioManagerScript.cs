/*
 * Runs a driving game's sounds: an engine loop, a low-fuel warning and one-shot clips for crashes,
 * the start, button clicks, coins and level results. Start reads the stored sound setting, adds
 * two AudioSources to the object at run time and stops the main-menu audio. Because those two
 * sources only exist after Start, PlaySpecialAudio and PlayLevelCompletedStarSound need Start to
 * have run. Other scripts call setters that flip isSoundOn, isPause, isTapToStart and
 * isAllTimePlayable, and Update and FixedUpdate read these flags each frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AudioManagerScript : SharedObject
{
    public AudioSource fuelLow;
    public AudioSource audioSource_dum;
    public AudioSource carshAudioSource;
    public AudioSource startArudioSource;
    public AudioSource coinGainSound;
    public AudioSource buttonClickSound;
    AudioSource starSound;
    AudioSource specialAudioSource;
    AudioSource bonusAudioSource;
    public Image fuelImag;

    bool fuelLowSound;

    bool isAllTimePlayable;

    bool isTildMode;
    bool isTapToStart;
    bool isSoundOn;
    bool isPause;
    public GameObject car;
    /// <summary>
    /// Chooses a clip by type code and loads it from Resources on every call. Types 3, 4 and 35 set
    /// isPause, which stops the fuel warning in Update and stops FixedUpdate from restarting the
    /// engine loop. Type 4 replaces coinGainSound's clip, so later PlayCoinGainSound calls play
    /// that clip.
    /// </summary>
    public void PlaySpecialAudio(int type)
    {
        if (isSoundOn)
        {
            switch (type)
            {
                case 1:
                    // Cuts off any coin sound so it does not overlap the bonus clip.
                    coinGainSound.Stop();
                    bonusAudioSource.clip = Resources.Load("audio/bonus") as AudioClip;
                    bonusAudioSource.Play();
                    break;
                case 4:
                    coinGainSound.clip = Resources.Load("audio/levelComplete") as AudioClip;
                    coinGainSound.Play();
                    isPause = true;
                    break;
                case 2:
                    specialAudioSource.clip = Resources.Load("sprits/Lose sound for any your work") as AudioClip;
                    specialAudioSource.Play();
                    break;
                case 3:
                    specialAudioSource.clip = Resources.Load("audio/game over") as AudioClip;
                    specialAudioSource.Play();
                    isPause = true;
                    break;
                case 35:
                    specialAudioSource.clip = Resources.Load("audio/Level Complete Sound 03") as AudioClip;
                    specialAudioSource.Play();
                    isPause = true;
                    break;
                case 5:
                    specialAudioSource.clip = Resources.Load("audio/single_coin_music") as AudioClip;
                    specialAudioSource.Play();
                    break;
            }
        }
    }
    /// <summary>
    /// The sound flag is read from prefs only once, here. After this, only IsSoundOn(bool) changes
    /// it.
    /// </summary>
    void Start()
    {
        isAllTimePlayable = true;
        fuelLowSound = false;
        audioSource_dum.Play();
        bonusAudioSource = gameObject.AddComponent<AudioSource>();
        specialAudioSource = gameObject.AddComponent<AudioSource>();
        // The result is stored, but the code shown never reads isTildMode.
        isTildMode = InitMode();
        isSoundOn = SharedObject.GetPrefs(Constantss.SoundEnableKey) == "1";
        startArudioSource.volume = 0.5f;
        audioSource_dum.clip = Resources.Load("audio/carPlaying") as AudioClip;
        audioSource_dum.pitch = 0.25f;
        // If the menu object or its component is missing, the exception is swallowed and the scene
        // carries on.
        try
        {
            var menuAudio = GameObject.Find("DontDistroyMan/AudioManager").GetComponent<AudioMainMenu>();
            menuAudio.Stop();
        }
        catch { }
    }
    /// <summary>
    /// Stops the warning at once. If the gauge is still low and sound is on and not paused, Update
    /// starts it again on the next frame.
    /// </summary>
    public void SetFuelLow(bool isLow)
    {
        fuelLowSound = isLow;
        fuelLow.Stop();
    }
    void Update()
    {

        try
        {
            if (isSoundOn && !isPause)
            {

                // fillAmount runs from 0 to 1, so the warning plays while the gauge is under
                // 0.195. For example, 0.19 gives 19, which is under 19.5, so the warning plays.
                if (fuelImag.fillAmount * 100 < 19.5f)
                {
                    if (!fuelLow.isPlaying)
                    {
                        fuelLow.Play();
                    }
                }
                else
                {
                    fuelLow.Stop();
                }

            }
            else
            {
                if (fuelLow.isPlaying)
                {
                    fuelLow.Stop();
                }
            }
        }
        catch { }
    }
    /// <summary>
    /// The pitch moves by 0.01 each physics step, clamped to 0.25–1. Going from idle to full takes
    /// 75 steps, which is 1.5 s at the default 0.02 s fixed timestep.
    /// </summary>
    void FixedUpdate()
    {
        if (isAllTimePlayable && isSoundOn && isTapToStart)

        {

            // A timeSamples value of 0 means the loop is at its start, as it is after a stop. The
            // loop is restarted only while not paused.
            if (audioSource_dum.timeSamples == 0 && !isPause)
            {
                audioSource_dum.Play();
            }
            if (SharedObject.isGearGlobal)
                audioSource_dum.pitch = Mathf.Clamp(audioSource_dum.pitch + 0.01f, 0.25f, 1f);
            else
                audioSource_dum.pitch = Mathf.Clamp(audioSource_dum.pitch - 0.01f, 0.25f, 1f);

        }
    }
    public void SetAllTimePlayable(bool isTrue)
    {
        isAllTimePlayable = isTrue;
    }
    public AudioSource GetAudioSource()
    {
        Debug.Log("okk");
        return audioSource_dum;
    }

    public AudioSource GetStartArudioSource()
    {
        return startArudioSource;
    }
    public AudioSource GetcarshAudioSource()
    {
        return carshAudioSource;
    }
    public void StopAudioSource()
    {
        if (audioSource_dum.isPlaying)
        {
            audioSource_dum.Stop();
        }
    }
    /// <summary>
    /// Only stops the engine loop when sound is off. It never starts playback.
    /// </summary>
    public void PlayAudioSource()
    {
        if (!isSoundOn)
        {

            audioSource_dum.Stop();
        }
    }
    /// <summary>
    /// Checks the stored preference instead of isSoundOn. When isLast is false, engine audio
    /// resumes after a one-second pause.
    /// </summary>
    public void PlayCrashAudioSource(bool isLast)
    {
        if (SharedObject.GetPrefs(Constantss.SoundEnableKey) == "1")
        {
            carshAudioSource.Play();
            if (!isLast)
            {
                StartCoroutine(AfterCrash());
            }
        }
    }
    IEnumerator AfterCrash()
    {
        isPause = true;
        // Real-time seconds, so the wait still ends if Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(1f);
        isPause = false;
        // Puts the engine volume back after CarCrashed dropped it to 0.001.
        audioSource_dum.volume = .6f;
    }

    public void PlayStartAudioSource()
    {
        if (SharedObject.GetPrefs(Constantss.SoundEnableKey) == "1")
        {
            startArudioSource.Play();
        }
        else
        {
            startArudioSource.Stop();
        }
    }
    public void StopStartAudioSource()
    {
        if (startArudioSource.isPlaying)
        {
            startArudioSource.Stop();
        }
    }
    public void IsSoundOn(bool isEnable)
    {
        isSoundOn = isEnable;
        if (isEnable)
        {
            PlayAudioSource();
        }
        else
        {
            StopStartAudioSource();
            StopAudioSource();
        }
    }
    /// <summary>
    /// Plays or stops sources, but leaves the isSoundOn field unchanged.
    /// </summary>
    public void IsSoundOn(bool isEnable, bool isTapToStart)
    {
        if (isEnable && isTapToStart)
        {
            PlayAudioSource();
        }
        else
        {
            StopStartAudioSource();
            StopAudioSource();
        }
    }
    public void PlayButtonClickSound()
    {
        if (SharedObject.GetPrefs(Constantss.SoundEnableKey) == "1")
        {
            buttonClickSound.Play();
        }
    }
    public void StopButtonClickSound()
    {
        if (buttonClickSound.isPlaying)
        {
            buttonClickSound.Stop();
        }
    }
    public void PlayCoinGainSound()
    {
        if (SharedObject.GetPrefs(Constantss.SoundEnableKey) == "1")
        {
            coinGainSound.Play();
        }
    }
    public void StopCoinGainSound()
    {
        if (coinGainSound.isPlaying)
        {
            coinGainSound.Stop();
        }
    }
    public void SetTapToStart(bool isTapToStart)
    {
        this.isTapToStart = isTapToStart;
    }
    /// <summary>
    /// Unlike SetTapToStart, this also starts or stops the engine loop straight away.
    /// </summary>
    public void SetONPlay(bool isPlay)
    {
        isTapToStart = isPlay;
        if (isPlay)
        {
            if(isSoundOn)
            audioSource_dum.Play();
        }
        else
        {
            audioSource_dum.Stop();
        }
    }
    public void CarCrashed()
    {
        audioSource_dum.volume = .001f;
    }

    /// <summary>
    /// Zero volume stays set, so a later Play in Update is silent.
    /// </summary>
    public void SetGamepauseForFuel()
    {
        fuelLow.volume = 0f;
        audioSource_dum.volume = 0f;
        audioSource_dum.Stop();

    }
    public void SetGamepause(bool isPaused)
    {
        isPause = isPaused;
        fuelLow.Stop();
    }
    IEnumerator StopSoundCour()
    {
        yield return new WaitForSecondsRealtime(1f);
        if (coinGainSound != null)
        {
            coinGainSound.Stop();
        }
    }
    /// <summary>
    /// The clip is assigned even when muted. Only playback depends on isSoundOn.
    /// </summary>
    public void PlayLevelCompletedStarSound(int numStar)
    {
        string clipPath = string.Empty;
        switch (numStar)
        {
            case 1:
                clipPath = "audio/levelCompleteStarNew";
                break;
            case 2:
                clipPath = "audio/star_2";
                break;
            case 3:
                clipPath = "audio/star_3";
                break;
        }
        specialAudioSource.clip = Resources.Load(clipPath) as AudioClip;
        if (isSoundOn)
            specialAudioSource.Play();
    }
    public void SetGameOver(bool isGameOver)
    {
        isPause = isGameOver;
        // Uses <= where Update uses <. At exactly 19.5 the warning is paused here, while Update
        // would treat that level as not low.
        if (fuelImag.fillAmount * 100 <= 19.5f)
        {
            fuelLow.Pause();
        }
    }
}
