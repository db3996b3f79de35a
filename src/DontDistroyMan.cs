using UnityEngine;

/// <summary>
/// Lives across scene loads and plays the button click sound for every scene.
/// </summary>
public class DontDistroyMan : MonoBehaviour
{
    public AudioSource buttonClickSound;
    private string sceneName;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void PlayButtonClickSound(bool isSoundOn)
    {
        if (isSoundOn)
        {
            buttonClickSound.Play();
        }
    }

    public void SceneName(string sceneName)
    {
        this.sceneName = sceneName;
    }
}
