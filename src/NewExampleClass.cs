/*
 * Each frame, adds horizontal input to the object's z rotation, scaled by a sensitivity of 1.5,
 * and keeps the x and y angles.
 */
using UnityEngine;

public class NewExampleClass : MonoBehaviour
{
    public Transform target;
    public float speed;
    private float rotationZ;
    private float sensitivityZ = 1f;

    void Start()
    {
        sensitivityZ = 1.5f;
    }

    void Update()
    {
        // The rotation accumulates, so holding full input (1.0) for 10 frames adds 15 degrees.
        rotationZ += Input.GetAxis("Horizontal") * sensitivityZ;

        transform.localEulerAngles = new Vector3(
            transform.localEulerAngles.x, transform.localEulerAngles.y, rotationZ
        );
    }
}
