/*
 * Drives a falling fuel pickup. On start it zeroes its tilt, moves to z = -1 and sorts behind
 * default sprites. Each physics step it falls 0.06 units and rocks its z rotation back and forth.
 * It removes itself when UiCanvas/HealthBarSlider can't be found or when it drops below y = -9. It
 * also destroys any FuelFriend-tagged object it collides with.
 */
using UnityEngine;

public class Fuel : SharedObject
{

    private bool isTiltingUp;

    private float minX, maxX;
    private Vector3 v3Mine;

    private Vector3 pivotPosition;
    void Start()
    {
        isTiltingUp = true;
        // GetMiniMaxX from the base class returns the horizontal bounds, with index 0 as the
        // minimum and index 1 as the maximum.
        float[] minMax = GetMiniMaxX(0);
        minX = minMax[0];
        maxX = minMax[1];
        Vector3 rotation = transform.rotation.eulerAngles;
        rotation.z = 0;
        transform.rotation = Quaternion.Euler(rotation);
        pivotPosition = transform.position;
        pivotPosition.x += 0.5f;
        Vector3 position = transform.position;
        position.z = -1;
        gameObject.transform.position = position;
        // With no SpriteRenderer this line throws, and the empty catch ignores it, leaving the
        // pickup as it is.
        try
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = -1;
        }
        catch
        {

        }
    }
 
    void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("oneneneenenenen :" + Time.time+"?"+collision.gameObject.name);
        if (collision.gameObject.tag == "FuelFriend")
        {
             
            Destroy(collision.gameObject);
        }
    }


    private void FixedUpdate()
    {
        try
        {
            // If the path isn't found, Find returns null and GetComponent throws, so the pickup
            // destroys itself.
            GameObject.Find("UiCanvas/HealthBarSlider").GetComponent<FuelScript>();
        }catch
        {
            Destroy(gameObject);
        }
        MoveDown();
    }

    void MoveDown()
    {
        // Destroy takes effect at the end of the frame, so the movement below still runs this
        // step.
        if (gameObject.transform.position.y < -9)
        {
            
            Debug.Log("oneneneenenenen :" + Time.time + "?    LOLLLL");
            Destroy(gameObject);
        }
       
        v3Mine.x = Mathf.Clamp(v3Mine.x, minX, maxX);
        v3Mine = transform.position;
        v3Mine.z = -1;
        // At Unity's default 0.02 s fixed step, 0.06 units per step is 3 units per second.
        v3Mine.y -= 0.06f;
        transform.position = v3Mine;    
        Vector3 rotation = transform.rotation.eulerAngles;
        rotation.z = isTiltingUp ? rotation.z + 1f : rotation.z - 1f;
        if (rotation.z > 35)
        {
            isTiltingUp = false;
        }
        else if (rotation.z < 12)
        {
            isTiltingUp = true;
        }
        // rotation.z only picks the direction; this one-degree turn does the rocking. From z = 35
        // the predicted 36 flips it down, and it climbs again below 12.
        transform.Rotate(isTiltingUp ? Vector3.forward : Vector3.back);
    }
}
