/*
 * When this object hits something tagged "EnmyCar", it turns off its PolygonCollider2D and makes
 * its sprite blink. The SpriteRenderer toggles every spriteBlinkingMiniDuration seconds until
 * spriteBlinkingTotalDuration has passed. The sprite is then left visible and the collider turned
 * back on. Update only drives the effect while startBlinking is true.
 */
using UnityEngine;

public class SpritBlinkingEffects : MonoBehaviour
{
    public float spriteBlinkingTimer = 0.0f;
    public float spriteBlinkingMiniDuration = 0.1f;
    public float spriteBlinkingTotalTimer = 0.0f;
    public float spriteBlinkingTotalDuration = 2.0f;
    public bool startBlinking = false;
    CarController carController;

    // Use this for initialization
    void Start()
    {
        carController = gameObject.GetComponent<CarController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (startBlinking)
        {
            SpriteBlinkingEffect();
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "EnmyCar")
        {
            // Turning the collider off stops further hits during the blink.
            gameObject.GetComponent<PolygonCollider2D>().enabled = false;
            startBlinking = true;
        }
    }

    void SpriteBlinkingEffect()
    {
        spriteBlinkingTotalTimer += Time.deltaTime;
        // With the defaults of 2.0 s total and 0.1 s per toggle, the sprite flips about 20 times
        // before the reset.
        if (spriteBlinkingTotalTimer >= spriteBlinkingTotalDuration)
        {
            startBlinking = false;
            spriteBlinkingTotalTimer = 0.0f;
            // Forced on because the last toggle may have left the sprite hidden.
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            // Any exception while re-enabling the collider is swallowed, so the reset still
            // returns normally.
            try
            {
                gameObject.GetComponent<PolygonCollider2D>().enabled = true;
            }
            catch
            {

            }
            return;
        }

        spriteBlinkingTimer += Time.deltaTime;
        if (spriteBlinkingTimer >= spriteBlinkingMiniDuration)
        {
            // The timer goes back to 0 and is not reduced by 0.1, so time past the threshold is
            // dropped and toggles can drift slightly longer.
            spriteBlinkingTimer = 0.0f;
            if (gameObject.GetComponent<SpriteRenderer>().enabled == true)
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = true;
            }
        }
    }
}
