using UnityEngine;

public class AirPlaneMove : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(-1f, -0.9f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void FixedUpdate()
    {
        if (transform.position.x < -8f)
        {
            // Removes the plane once it passes x -8, so spawned planes don't pile up.
            Destroy(this.gameObject);
        }
    }


}
