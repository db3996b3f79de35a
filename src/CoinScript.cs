/*
 * Blinks a coin by toggling its SpriteRenderer: each call to SpriteBlinkingEffect adds the frame
 * time to two timers, flips visibility whenever the short timer reaches
 * spriteBlinkingMiniDuration, and when the total timer reaches spriteBlinkingTotalDuration it
 * clears startBlinking and leaves the sprite visible.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {
    public float spriteBlinkingTimer;
    public float spriteBlinkingTotalTimer;
    public float spriteBlinkingMiniDuration = 0.1f;
    public float spriteBlinkingTotalDuration = 1f;
    public bool startBlinking = false;

    private void OnTriggerEnter2D(Collider2D col) {
    }

    /// <summary>
    /// With the defaults of 0.1 s and 1 s, one blink lasts about a second with roughly ten
    /// visibility flips.
    /// </summary>
    private void SpriteBlinkingEffect() {
        spriteBlinkingTotalTimer += Time.deltaTime;
        if (spriteBlinkingTotalTimer >= spriteBlinkingTotalDuration) {
            startBlinking = false;
            // The short timer is not reset here, so the next blink resumes from its leftover
            // value.
            spriteBlinkingTotalTimer = 0.0f;
            this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            return;
        }

        spriteBlinkingTimer += Time.deltaTime;
        if (spriteBlinkingTimer >= spriteBlinkingMiniDuration) {
            spriteBlinkingTimer = 0.0f;
            if (this.gameObject.GetComponent<SpriteRenderer>().enabled == true) {
                this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            } else {
                this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            }
        }
    }
}
