/*
 * Moves a coin down the screen and spins it on each physics step, destroying it once it falls
 * below y = -9.75. On start it clamps x into the track bounds, sets z to -1 and adds a trigger
 * PolygonCollider2D. It hides its sprite while it overlaps an object tagged EnmyCar and shows it
 * again on exit.
 */
using UnityEngine;

public class CoinSpeed : SharedObject {
    private Vector3 locV3;

    // Use this for initialization
    void Start() {
        Init();
    }

    void FixedUpdate() {
        if (transform.position.y < -9.75f) {
            Destroy(this.gameObject);
        }

        // Rotates 7.5 degrees about the y axis on each physics step.
        transform.Rotate(new Vector3(0, .5f, 0) * 15f);
        locV3 = transform.position;
        // Falls 0.075 per step, which is 3.75 units per second at Unity's default 50 Hz fixed
        // step; a coin spawned above 28 is pulled down to 28.
        locV3.y = Mathf.Clamp(locV3.y - 0.075f, -10, 28);
        transform.position = locV3;
    }

    private void Init() {
        locV3 = Vector3.down * 3.5f;
        this.GetComponent<SpriteRenderer>().sortingOrder = 0;

        var minMax = GetMiniMaxX(0);
        float minX = minMax[0];
        float maxX = minMax[1];

        locV3 = transform.position;
        locV3.x = Mathf.Clamp(transform.position.x, minX, maxX);
        locV3.z = -1f;
        transform.position = locV3;

        // Added at runtime so the trigger callbacks below fire; the sprite's shape defines the
        // collider outline.
        base.gameObject.AddComponent<PolygonCollider2D>();
        this.gameObject.GetComponent<PolygonCollider2D>().isTrigger = true;
        this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;
    }

    void OnCollisionEnter2D(Collision2D collision) {
    }

    void OnTriggerExit2D(Collider2D collision) {
        if (collision.gameObject.tag == "EnmyCar") {
            this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    void OnTriggerEnter2D(Collider2D collision) {
        if (collision.gameObject.tag == "EnmyCar") {
            this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
