/*
 * Destroys any object tagged EnmyCar or CoinFriend that touches this object. It handles both solid
 * collisions and trigger overlaps, so removal happens whichever kind of collider is involved.
 */
using UnityEngine;

public class DestryerScript : MonoBehaviour
{

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "EnmyCar" || collision.gameObject.tag == "CoinFriend")
        {
            Destroy(collision.gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // This check matches the collision handler, so trigger colliders are removed on the same
        // tags.
        if (collision.gameObject.tag == "EnmyCar" || collision.gameObject.tag == "CoinFriend")
        {
            Destroy(collision.gameObject);
        }
    }

}
