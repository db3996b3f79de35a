/*
 * Pulses this object's Image as a warning while checkImg is under 19.5% full, and restores it
 * otherwise. FixedUpdate polls on a timer. FuelAnim alternates between growing and shrinking the
 * scale. SetUnitScale resets scale and color once after the warning ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class Blink : MonoBehaviour {
	private Vector3 locV3;
	private bool isGrowing;
	private bool isUnitScale, dummy;
	private Image img;
    public Image checkImg;

	/// <summary>
	/// The first poll happens after 2 seconds of game time, then every tickInterval.
	/// </summary>
	private float nextTick;
	private float tickInterval;

	void Start ()
	{			
	    nextTick = 2.0f;
			isGrowing = true;

            img = gameObject.GetComponent<Image>();

		tickInterval = 0.2f;
	}

	void FixedUpdate()
	{
		if (Time.time > nextTick) {
                if ((checkImg.fillAmount * 100) < 19.5f)
                    FuelAnim();
            else
            {
                SetUnitScale();
            }
	        // Advancing from the previous deadline keeps a fixed 0.2 s cadence; after a stall,
	        // FixedUpdate catches up one tick per step.
	        nextTick += tickInterval;
		}
	}

	float SetUnitScale()
	{
		// The reset runs once per exit from the warning, because FuelAnim clears isUnitScale.
		if (!isUnitScale)
		{	
			transform.localScale = Vector3.one;
			img.color = new Color32(255, 255,255,255);
			isUnitScale = true;
		}
		return tickInterval;
	}

	public float FuelAnim()
	{
		isUnitScale = false;
		if (isGrowing)
		{
			// Five 0.1 steps change x and y by 0.5 per call, clamped to 0..1, so a unit scale
			// shrinks to 0.5 and grows back to 1.
			for(int i = 0; i < 5; i++)
			{
				locV3 = transform.localScale;	
				locV3.x = Mathf.Clamp(locV3.x + 0.1f, 0, 1);
				locV3.y = Mathf.Clamp(locV3.y + 0.1f, 0, 1);
				transform.localScale = locV3;

				// Only the last pass's color remains, so growing ends opaque and shrinking ends at
				// alpha 51.
				switch (i) {
				case 4:
					img.color = new Color32(255, 255,255,255);
					break;
				case 3:
					img.color = new Color32(255, 255,255,204);
					break;
				case 2:
					img.color = new Color32(255, 255,255,153);
					break;
				case 1:
					img.color = new Color32(255, 255,255,102);
					break;
				case 0:
					img.color = new Color32(255, 255,255,51);
					break;
				}
			}
		}
		else
		{
			for(int i = 0; i < 5; i++)
			{
				locV3 = transform.localScale;	
				locV3.x = Mathf.Clamp(locV3.x - 0.1f, 0, 1);
				locV3.y = Mathf.Clamp(locV3.y - 0.1f, 0, 1);
				transform.localScale = locV3;
				switch (i) {
				case 0:
					img.color = new Color32(255, 255,255,255);
					break;
				case 1:
					img.color = new Color32(255, 255,255,204);
					break;
				case 2:
					img.color = new Color32(255, 255,255,153);
					break;
				case 3:
					img.color = new Color32(255, 255,255,102);
					break;
				case 4:
					img.color = new Color32(255, 255,255,51);
					break;
				}
			}
		}


		isGrowing = !isGrowing;

		return tickInterval;
	}
}
