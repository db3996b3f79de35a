/*
 * Spawns planes on a repeating timer and can also move this object along a second flight path.
 * PlayItMan schedules InstantItMan, which clones the first prefab in planeGo and doubles its
 * scale. The StartSecondFlight coroutine polls once per real-time second until isSecondTime is set
 * and Time.time has passed secondTime. It then moves and shrinks this object, gives it a fixed
 * drift and ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AirPlane : MonoBehaviour
{
    private float secondTime;
    private bool isSecondTime;
    public GameObject[] planeGo;

    // Use this for initialization
    void Start()
    {
        isSecondTime = false;
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    public void PlayItMan()
    {
        SetTapToStart();
    }

    IEnumerator StartSecondFlight()
    {
        while (true)
        {
            // The wait uses unscaled time, so polling continues when Time.timeScale is zero, but
            // the deadline test uses scaled Time.time.
            yield return new WaitForSecondsRealtime(1f);
            if (isSecondTime && Time.time > secondTime)
            {
                Vector3 topleftPos = new Vector3(5.98f, 6.96f,-2);
                transform.position = topleftPos;

                Vector3 topLeftScaleVector = new Vector3(0.20f,0.2f,1f);
                transform.localScale = topLeftScaleVector;

                Rigidbody2D rigidBody = GetComponent<Rigidbody2D>();
                rigidBody.angularVelocity = 0;
                rigidBody.velocity = new Vector2(-2.25f, -0.25f);
                // Clearing the flag and breaking ends the coroutine, so the flight setup is
                // applied only once per run.
                isSecondTime = false;
                break;
            }
        }
    }

    void InstantItMan()
    {
        int val = Random.Range(1, 15);
        // planeGo needs at least one element, and only index 0 is ever spawned.
        GameObject plane = Instantiate(planeGo[0]);
        Vector3 planeScale = plane.transform.localScale;
        // All three axes are doubled, for example (0.5, 0.5, 1) becomes (1, 1, 2).
        planeScale = planeScale * 2f;
        plane.transform.localScale = planeScale;
    }

    private void SetTapToStart()
    {
        // The first plane comes 5 seconds after the call; the interval is drawn once and stays
        // fixed.
        InvokeRepeating("InstantItMan", 5f, Random.Range(20.75f, 35.25f));
    }
}
