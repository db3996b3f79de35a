/*
 * Each frame until playback starts, plays the menu audio if sound is enabled and the active scene
 * isn't scene_one, and otherwise stops it; Start sets the playback position to five seconds.
 */
using UnityEngine;

public class AudioMainMenu : SharedObject
{
    public AudioSource audioSource_dum;
    private bool isOnce;
    // Use this for initialization
    void Start()
    {
        isOnce = true;
        audioSource_dum.time = 5;
    }

    // Update is called once per frame
    void Update()
    {
        if (isOnce)
        {
            // Only the stored string "1" counts as enabled, and any other value keeps the audio
            // stopped.
            bool isPlay = SharedObject.GetPrefs(Constantss.SoundEnableKey) == "1";

            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "scene_one" && isPlay)
            {
                audioSource_dum.Play();
                isOnce = false;
            }
            else
            {
                audioSource_dum.Stop();
            }
  
        }
    }

    public void Stop()
    {
        audioSource_dum.Stop();
    }
}
