/*
 * Jitters this object up and down by 0.1 units every 0.2 s, from 2 s of game time on, while
 * checkImg is below 19.5% full.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuelLowBlink : MonoBehaviour
{
    private float nextTick;
    public Image checkImg;
    public GameObject parkingCanvas;

    private bool isMovingDown;
    private float val ;
    private float tickInterval;
    void Start()
    {
        tickInterval = 0.2f;
        nextTick = 2f;
    }
    void FixedUpdate()
    {
        if (Time.time>nextTick)
        {
            if (checkImg.fillAmount*100 < 19.5f)
            {
                Shake();              
            }
            // The tick advances by a fixed step rather than from Time.time, so after a stall each
            // physics step fires one catch-up tick.
            nextTick += tickInterval;
        }
    }

    void Shake()
    {
        transform.Translate(new Vector3(0,isMovingDown ? -0.1f:0.1f,0));
        isMovingDown = !isMovingDown;
    }
}
