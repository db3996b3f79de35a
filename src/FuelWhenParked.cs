/*
 * Drives a falling, rocking item that removes anything tagged "FuelFriend" it hits. Start zeroes
 * its tilt, pushes it to z = -1 and reads horizontal bounds from the base class; each FixedUpdate
 * then checks that the fuel UI exists and calls MoveDown. MoveDown lowers the item, rocks it and,
 * once it drops below y = -9, tells the shared FuelScript to lower its parked-fuel count before
 * destroying itself.
 */
using System;
using UnityEngine;

public class FuelWhenParked : SharedObject
{
	/// <summary>
	/// Direction of the rocking: true turns the item forward one degree per step, false turns it
	/// back.
	/// </summary>
	private bool isTiltingUp;

	private float minX;

	private float maxX;

	private Vector3 v3Mine;

	private Vector3 pivotPosition;

	private void Start()
	{
		this.isTiltingUp = true;
		float[] miniMaxX = base.GetMiniMaxX(0);
		this.minX = miniMaxX[0];
		this.maxX = miniMaxX[1];
		// Clearing z makes the rocking start from an upright pose, so the first steps tilt forward
		// until z passes 35.
		Vector3 euler = base.transform.rotation.eulerAngles;
		euler.z = 0f;
		base.transform.rotation = Quaternion.Euler(euler);
		this.pivotPosition = base.transform.position;
		this.pivotPosition.x += 0.5f;
		Vector3 position = base.transform.position;
		position.z = -1f;
		base.gameObject.transform.position = position;
		try
		{
			// Any exception here, such as no SpriteRenderer being attached, is ignored so that
			// setup still completes.
			base.gameObject.GetComponent<SpriteRenderer>().sortingOrder = -1;
		}
		catch
		{
		}
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		Debug.Log("oneneneenenenen :" + Time.time + "?" + collision.gameObject.name);
		Logger.Log("oneneneenenenen :" + Time.time + "?" + collision.gameObject.name);
		if (collision.gameObject.tag == "FuelFriend")
		{
			Debug.Log("destroyyeyeyeyeyey :" + Time.time + "?" + collision.gameObject.name);
			Destroy(collision.gameObject);
		}
	}

	private void FixedUpdate()
	{
		try
		{
			// If the path finds no object, GetComponent on the null result throws and the catch
			// destroys this item.
			GameObject.Find("UiCanvas/HealthBarSlider").GetComponent<FuelScript>();
		}
		catch
		{
			Debug.Log("destroyyeyeyeyeyey :" + Time.time + "?");
			Destroy(base.gameObject);
		}
		this.MoveDown();
	}

	private void MoveDown()
	{
		if (base.gameObject.transform.position.y < -9f)
		{
			Debug.Log("oneneneenenenen :" + Time.time + "?    LOLLLL");
            GameObject.Find("UiCanvas/HealthBarSlider").GetComponent<FuelScript>().GetNoOfFuelWhenParked();
			GameObject.Find("UiCanvas/HealthBarSlider").GetComponent<FuelScript>().DescreaseNoOfFuelWhenParked();
			Destroy(base.gameObject);
			return;
		}
		this.v3Mine.x = Mathf.Clamp(this.v3Mine.x, this.minX, this.maxX);
		this.v3Mine = base.transform.position;
		this.v3Mine.z = -1f;
		this.v3Mine.y = this.v3Mine.y - 0.05f;
		base.transform.position = this.v3Mine;
		Vector3 euler = base.transform.rotation.eulerAngles;
		// Example: at z = 35 while tilting up, the test value becomes 36, above 35, so the
		// direction flips and Rotate turns the item back to 34.
		euler.z = (!this.isTiltingUp ? euler.z - 1f : euler.z + 1f);
		if (euler.z > 35f)
		{
			this.isTiltingUp = false;
		}
		else if (euler.z < 12f)
		{
			this.isTiltingUp = true;
		}
		base.transform.Rotate(this.isTiltingUp ? Vector3.forward : Vector3.back);
	}
}
