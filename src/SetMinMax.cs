using UnityEngine;

/// <summary>
/// Both lifecycle methods are empty, so this adds nothing to SharedObject.
/// </summary>
public class SetMinMax : SharedObject
{
    // Use this for initialization
    void Awake()
    {
       
    }
    void Start()
    {
    }
}
