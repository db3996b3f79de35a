using UnityEngine;

/// <summary>
/// Shared settings helpers for scripts that are not SharedObjects; one instance for the whole game.
/// </summary>
public class CommonNonMono
{
    private CommonNonMono() { }
    private static CommonNonMono instance = null;

    public static CommonNonMono Get()
    {
        if (instance == null)
        {
            instance = new CommonNonMono();
        }
        return instance;
    }

    public string GetPrefs(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public void SetPrefs(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }

    public bool InitMode()
    {
        return GetPrefs(Constantss.Tild_ModeKey).Equals(Constantss.Mode_Tild);
    }

    /// <summary>
    /// The road's left and right edges in world units. The camera shows x -5 to 4.5, and the four
    /// enemy lanes sit 1.5 apart from the left edge, so the road is 4.5 wide around the view's centre.
    /// </summary>
    public float[] GetMiniMaxX()
    {
        return new float[] { -2.5f, 2f };
    }
}
