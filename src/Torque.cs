/*
 * Rolls this object from the device accelerometer once SetTapToStart is called, and holds it at
 * zero rotation until then or while it is outside the horizontal bounds.
 */
using UnityEngine;

public class Torque : MonoBehaviour
{
    float _rollAngle;
    float minX, maxX;

    Vector3 acc;

    Vector3 vectBack; 

    bool isTapToStart = false;

    void Start()
    {
        vectBack = Vector3.back;
        
        isTapToStart = false;
        SetMiniMaxX();
    }

    public void SetMiniMaxX () {
        float[] minMax = CommonNonMono.Get().GetMiniMaxX();
        minX = minMax[0]+0.1f;
        maxX = minMax[1]-0.1f;
    }


    void FixedUpdate()
    {
        if (isTapToStart) {
            acc = Input.acceleration;
            // Tilt x is mapped through atan2 against 0.5; an x of 0.5 gives 45 degrees, which the
            // clamp below limits to 30.
            float targetAngle = Mathf.Atan2(acc.x, 0.5f) * Mathf.Rad2Deg;
            // Each fixed step moves the angle a fraction of 10 times the step time toward the
            // target, smoothing jitter.
            _rollAngle = Mathf.LerpAngle(_rollAngle, targetAngle, 10 * Time.deltaTime);
            _rollAngle = Mathf.Clamp(_rollAngle, -30f, 30);
            // Rounding to whole degrees hides small sensor noise.
            _rollAngle = (float)System.Math.Round(_rollAngle, 0);

            if (transform.position.x > maxX || transform.position.x < minX) {
                _rollAngle = 0;
            }
            transform.localRotation = Quaternion.AngleAxis(_rollAngle, vectBack * 0.25f);
        } else {
            _rollAngle = 0;
            transform.localRotation = Quaternion.AngleAxis(_rollAngle, vectBack * 0.25f);
        }
    }

    //UI EventHandler
    public void SetTapToStart() {
        isTapToStart = true;
        Debug.Log(",dhfsjkfsdlk : "+isTapToStart);
    }
}
