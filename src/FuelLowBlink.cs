using UnityEngine;
using UnityEngine.UI;

public class FuelLowBlink : MonoBehaviour
{
    private float delimeter;
    public Image checkImg;
    public GameObject parkingCanvas;

    private bool isBool;
    private float val ;
    private float ret;
    void Start()
    {
        ret = 0.2f;
        delimeter = 2f;
    }
    void FixedUpdate()
    {
        // Checks every 0.2 s of game time after the first 2 s.
        if (Time.time>delimeter)
        {
            // Fill below 0.195 moves the image 0.1 up, then down, alternately, so it shakes.
            if (checkImg.fillAmount*100 < 19.5f)
            {
                CarLol();              
            }
            delimeter += ret;
        }
    }

    void CarLol()
    {
        transform.Translate(new Vector3(0,isBool ? -0.1f:0.1f,0));
        isBool = !isBool;
    }
}
