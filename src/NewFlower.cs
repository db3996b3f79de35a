using UnityEngine;

/// <summary>
/// Roadside flowers that scroll with the track.
/// </summary>
public class NewFlower : MonoBehaviour
{
    public void Lol(Vector2 offset)
    {
        GetComponent<Renderer>().material.mainTextureOffset = offset;
    }
}
