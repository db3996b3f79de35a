/*
 * Sends the object left and upward at (-1, 0.9) on start, and destroys it once x drops below -8.
 */
using UnityEngine;

public class AirPlaneMoveFromBottom : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(-1f, 0.9f);
    }

    private void FixedUpdate()
    {
        if (transform.position.x < -8f)
        {
            Destroy(this.gameObject);
        }
    }
}
