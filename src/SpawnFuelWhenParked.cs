using UnityEngine;

public class SpawnFuelWhenParked : MonoBehaviour
{
    FuelScript script;
    int count;
    void Start()
    {
        count = 4;
        script = GameObject.Find("UiCanvas/HealthBarSlider").GetComponent<FuelScript>();
        // The first grant comes 2 s after Start and then every 10 s; count stops it after four
        // grants.
        InvokeRepeating("SpawnFuel", 2, 10);
    }

    void SpawnFuel()
    {
        if (count > 0)
        {
            script.GetFuelWhenParked();
            count--;
        }
    }
}
