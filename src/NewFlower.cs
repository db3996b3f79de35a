using UnityEngine;

/// <summary>
/// Roadside flowers that scroll with the track.
/// </summary>
public class NewFlower : MonoBehaviour
{
    public void SetTextureOffset(Vector2 offset)
    {
        GetComponent<Renderer>().material.mainTextureOffset = offset;
    }
}
