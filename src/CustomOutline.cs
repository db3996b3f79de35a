using UnityEngine;

/// <summary>
/// Outline effect of a text; drawing it is the renderer's work.
/// </summary>
public class CustomOutline : MonoBehaviour
{
    public Color effectColor;
}
