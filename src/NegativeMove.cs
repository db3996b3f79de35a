using UnityEngine;

/// <summary>
/// Moves an enemy car down the screen, faster as the track speeds up, and removes it below the
/// screen.
/// </summary>
public class NegativeMove : SharedObject
{
    private CarSpawnerPositionScript carSpawnerPositionScript;

    void Start()
    {
        carSpawnerPositionScript = GameObject.Find("CarSpawnerPosition").GetComponent<CarSpawnerPositionScript>();
    }

    void FixedUpdate()
    {
        if (transform.position.y < -9.75f)
        {
            if (carSpawnerPositionScript != null)
            {
                carSpawnerPositionScript.DecrementCount();
            }
            Destroy(gameObject);
            return;
        }
        Vector3 position = transform.position;
        // The coins' fall of 0.075 per physics step plus the track's current speed.
        position.y -= 0.075f + plus;
        transform.position = position;
    }

    /// <summary>
    /// Moves the car back up the road, away from the player.
    /// </summary>
    public void MoveBackForParkignAndSaveMe()
    {
        Vector3 position = transform.position;
        position.y += 8f;
        transform.position = position;
    }
}
