using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The car's fuel tank, shown as the fill of the fuel image. It burns while racing, drops a fuel
/// pickup when low, and parks the car when empty until a pickup is caught or the drops run out.
/// </summary>
public class FuelScript : SharedObject
{
    public Image fuelImage;
    public GameObject fuelPrefab;
    public GameObject fuelWhenParkedPrefab;
    // A full tank lasts about a minute of racing at 50 physics steps a second.
    private const float burnPerStep = 1f / 3000f;
    private const float refill = 0.5f;
    private const float crashLoss = 0.1f;
    // The low mark that AudioManagerScript, Blink and FuelLowBlink read too.
    private const float lowMark = 0.195f;
    private const int dropsWhenParked = 4;
    private bool isTapToStart, isFuelUpdatable, isParked;
    private int noOfFuelWhenParked, fuelDroppedWhenParked;
    private GameObject lowFuelPickup;
    private CarController carController;

    void Start()
    {
        isFuelUpdatable = true;
        fuelImage.fillAmount = 1f;
        carController = GameObject.Find("NewCarPlayer").GetComponent<CarController>();
    }

    void FixedUpdate()
    {
        if (!isTapToStart || !isFuelUpdatable || isParked)
        {
            return;
        }
        fuelImage.fillAmount = Mathf.Clamp01(fuelImage.fillAmount - burnPerStep);
        if (fuelImage.fillAmount <= 0f)
        {
            Park();
        }
        else if (fuelImage.fillAmount < lowMark && lowFuelPickup == null)
        {
            lowFuelPickup = DropAboveRoad(fuelPrefab);
        }
    }

    private GameObject DropAboveRoad(GameObject pickup)
    {
        float[] minMax = GetMiniMaxX(0);
        return Instantiate(pickup, new Vector3(Random.Range(minMax[0], minMax[1]), 6f, -1f), Quaternion.identity);
    }

    private void Park()
    {
        isParked = true;
        noOfFuelWhenParked = 0;
        fuelDroppedWhenParked = 0;
        carController.IsFuelLow(true);
        carController.SetParked(true);
        gameObject.AddComponent<SpawnFuelWhenParked>();
    }

    public void SetTapToStart(bool isTapToStart)
    {
        this.isTapToStart = isTapToStart;
    }

    public void SetFuelUpdatable(bool isFuelUpdatable)
    {
        this.isFuelUpdatable = isFuelUpdatable;
    }

    public void IncreaseFuel()
    {
        fuelImage.fillAmount = Mathf.Clamp01(fuelImage.fillAmount + refill);
        if (isParked)
        {
            isParked = false;
            Destroy(GetComponent<SpawnFuelWhenParked>());
            carController.IsFuelLow(false);
            carController.SetParked(false);
        }
    }

    public void DecreaseFuelCarCrash()
    {
        fuelImage.fillAmount = Mathf.Clamp01(fuelImage.fillAmount - crashLoss);
    }

    /// <summary>
    /// 3 with two thirds of the tank or more left, 2 with a third or more, else 1.
    /// </summary>
    public int GetAvailFuel()
    {
        if (fuelImage.fillAmount >= 2f / 3f)
        {
            return 3;
        }
        return fuelImage.fillAmount >= 1f / 3f ? 2 : 1;
    }

    public void GetFuelWhenParked()
    {
        DropAboveRoad(fuelWhenParkedPrefab);
        noOfFuelWhenParked++;
        fuelDroppedWhenParked++;
    }

    public int GetNoOfFuelWhenParked()
    {
        return noOfFuelWhenParked;
    }

    /// <summary>
    /// A parked drop left the screen uncaught; once the last one has, an empty tank ends the run.
    /// </summary>
    public void DescreaseNoOfFuelWhenParked()
    {
        noOfFuelWhenParked--;
        if (isParked && fuelDroppedWhenParked >= dropsWhenParked && noOfFuelWhenParked <= 0)
        {
            GameObject.Find("UIManager").GetComponent<UIManagerScript>().GameOverCarCrashZero("Insufficient Fuel");
        }
    }
}
