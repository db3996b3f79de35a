/*
 * Spawns enemy cars ahead of the player: Start reads saved preferences (current level, complexity,
 * selected car), builds four lane x positions from GetMiniMaxX, and turns every prefab in
 * carGameObjects into a trigger with a zero-gravity Rigidbody2D. After SetCarVisible(true),
 * FixedUpdate calls CarSpawn, which places either one car at a random x or a row of two or three
 * cars in alternating lanes. Each car is positioned by GetCar relative to the last spawned car
 * held in previousGObj, then scaled and given a collider size by SetSprites from the last two
 * characters of its sprite name. noOfPresentCar counts cars on screen; CarSpawn raises it, the
 * public Decrement methods lower it, and a recount every 10 s resets it from objects tagged
 * EnmyCar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.UI;

public class CarSpawnerPositionScript : SharedObject {
    public GameObject carGameObject;
    /// <summary>
    /// Pool of car templates; Start shuffles it in place, then GetCar walks through it cyclically
    /// with modulo 16.
    /// </summary>
    public GameObject[] carGameObjects;
    /// <summary>
    /// Four lane x values; Start reallocates the array and SetMiniMaxX fills it, so SetMiniMaxX
    /// needs Start to have run first.
    /// </summary>
    public float[] possibleXPositions;
    /// <summary>
    /// Start fills it with 3 to 17 and then shuffles it.
    /// </summary>
    private int[] carIntName;
    private bool isTab;
    private bool isEven;
    /// <summary>
    /// Counts cars believed on screen; CarSpawn adds one per instantiated car and starts a new row
    /// only while this is at most 7, so it can briefly reach 10.
    /// </summary>
    private int noOfPresentCar;
    private int previousIndexOfCar = -1;
    private Rigidbody2D attachRigidBody;
    private Vector2 colliderSize = Vector2.one;
    /// <summary>
    /// Period of single-car spawns: a single car is placed when the counter below is an exact
    /// multiple of it, e.g. period 5 and counter 0 gives a single car (counter 1), rows of two move
    /// it to 3 then 5, and 5 triggers another single car.
    /// </summary>
    private int forRandomCarAfternNoOfCar;
    private int forRandomCarAfternNoOfCarCounter;
    /// <summary>
    /// Advanced by SetSprites through 0 to 14, starting at 0 because it begins at -1.
    /// </summary>
    private int carIntNamePrevious;
    /// <summary>
    /// Running index into carGameObjects, incremented on every GetCar call.
    /// </summary>
    private int newLen;
    private int eveOrOdd;
    private int typeOfGameComplexity;
    private int fiveCar;
    private int fiveCarCount;
    private int currentLevel;
    private int dummy;
    private int carGameObjectLen;
    /// <summary>
    /// Lowers the count without spawning, letting CarSpawn start new rows again once it drops back
    /// to 7 or below.
    /// </summary>
    public void DecrementCount() {
        noOfPresentCar--;
    }

    /// <summary>
    /// Lowers the count and queues one spawn, which runs at the end of the current frame through
    /// the coroutine below.
    /// </summary>
    public void DecrementCountNdSpawnCar()
    {
        noOfPresentCar--;
        StartCoroutine(SpawnCarAtEndOfFrame());
    }

    /// <summary>
    /// Defers CarSpawn until after the current frame has finished rendering, instead of spawning
    /// inside the caller's frame.
    /// </summary>
    IEnumerator SpawnCarAtEndOfFrame()
    {
        yield return new WaitForEndOfFrame();
        CarSpawn();
    }

    private Utils utils = Utils.GetInstance();
    void Start() {

        noOfPresentCar = 0;
        possibleXPositions = new float[4];
        // Integer Random.Range excludes its maximum, so the single-car period is 5, 6 or 7.
        forRandomCarAfternNoOfCar = Random.Range(5, 8);
        // The changes are made to the templates themselves, so every later Instantiate copy
        // inherits the trigger collider and physics settings.
        MakePrefabsTriggers();
        isTab = IsTab();
        carIntNamePrevious = -1;
        newLen = 0;
        carIntName = new int[15];
        for (int i = 0; i < carIntName.Length; i++) {
            carIntName[i] = i + 3;
        }
        xCount = 0;
        // Shuffles carIntName.
        Shuffle();
        eveOrOdd = 0;
        harDoMintBad = 0f;
        isTimer = true;
        dummy = 10;
        count = 0f;
        // Spawning is still held back because FixedUpdate also requires isCarVisible, which only
        // SetCarVisible sets.
        nextSpawnTime = Time.time;
        minus = 3.5f;
        int lvl;
        // When the saved current level parses to a number above 5, minus drops from 3.5 to 1.5.
        if (int.TryParse(GetPrefs(Constantss.CrrntLKey), out lvl) && lvl > 5) {
            minus -= 2f;
        }
        // TryParse leaves 0 when the preference is missing or not a number, and 0 is then treated
        // as complexity 1.
        int.TryParse(GetPrefs(Constantss.Selected_TypeOfGameComplexity), out typeOfGameComplexity);
        if (typeOfGameComplexity == 0) {
            typeOfGameComplexity = 1;
        }
        count = nextSpawnTime + 5f;
        switch (typeOfGameComplexity) {
            case 1:
                repeatTime = 2.75f;
                break;
            case 2:
                repeatTime = 2.65f;
                break;
            case 3:
                repeatTime = 2.55f;
                break;
            default:
                break;
        }
        // A non-empty selected car name that does not end in "ar" lowers repeatTime by one second,
        // e.g. 2.75 becomes 1.75 at complexity 1.
        if (!GetPrefs(Constantss.SelectedCarNameKey).EndsWith("ar") && GetPrefs(Constantss.SelectedCarNameKey).Length > 0) {
            repeatTime--;
        }

        switch (typeOfGameComplexity) {
            case 1:
                fiveCar = 3;
                break;
            case 2:
                fiveCar = 5;
                break;
            case 3:
                fiveCar = 7;
                break;
            default:
                break;
        }
        fiveCarCount = 0;
        // Reorders the templates so the cycle in GetCar starts from a random car.
        Shuffle(carGameObjects);

        // Must follow the allocation of possibleXPositions above, since it writes all four
        // entries.
        SetMiniMaxX(0);
        // First recount after 10 s, then every 10 s.
        InvokeRepeating("ResetNoOfPresentedEnmyCar", 10, 10);
    }
    private void ResetNoOfPresentedEnmyCar() {
        try {
            // Sets the count to one less than the number of objects tagged EnmyCar; any exception,
            // such as Unity's for an undefined tag, is swallowed and leaves the count unchanged.
            noOfPresentCar = GameObject.FindGameObjectsWithTag("EnmyCar").Length - 1;
        } catch { }
    }

    /// <summary>
    /// Every template must already carry a BoxCollider2D; a Rigidbody2D is added if absent and set
    /// to zero mass, gravity and drag, so the cars neither fall nor slow down on their own.
    /// </summary>
    private void MakePrefabsTriggers() {
        foreach (var item in carGameObjects) {
            item.GetComponent<BoxCollider2D>().isTrigger = true;

            if (item.GetComponent<Rigidbody2D>() == null) {
                item.AddComponent<Rigidbody2D>();
            }
            item.GetComponent<Rigidbody2D>().mass = 0f;
            item.GetComponent<Rigidbody2D>().gravityScale = 0f;
            item.GetComponent<Rigidbody2D>().drag = 0f;
            item.GetComponent<Rigidbody2D>().angularDrag = 0f;
        }
    }

    /// <summary>
    /// On the first frame only, adds 5 to the static generateCount, which is shared by all
    /// instances, and sets accidentCarTime to 10 s from now.
    /// </summary>
    void Update() {
        if (isTimer) {
            generateCount += 5f;
            accidentCarTime = Time.time + 10;
            isTimer = false;
        }

        if (isCarVisible) {
        }
    }

    void FixedUpdate() {
        // nextSpawnTime is set by SetCarVisible, so spawning waits 2.25 s after the car becomes
        // visible and is then attempted every physics step; the cap of 7 present cars is what
        // throttles it.
        if (isCarVisible && nextSpawnTime <= Time.time) {
            CarSpawn(false);
            fiveCarCount++;
        }
    }

    /// <summary>
    /// Static, so its value persists across instances and scene loads for the life of the app
    /// domain.
    /// </summary>
    private static float generateCount = 0f;
    /// <summary>
    /// Public entry point used by the deferred spawn and by other scripts.
    /// </summary>
    public void CarSpawn() {
        CarSpawn(false);
    }

    private void CarSpawn(bool okk) {
        if (previousGObj != null) {
        }
        // Unity's == also reports a destroyed object as null, so this branch runs for the first
        // car and whenever the last spawned car has been destroyed.
        if (previousGObj == null) {
            //first time or count of present car is nil.
            previousCarPosition = Vector3.one;
            previousCarPosition.y = 15f;
            // With no previous car, GetCar places it at x = 1 + 1.25 = 2.25 (or minX + 0.1 if that
            // reaches maxX) and y between 10.15 and 11.75.
            gmObj = GetCar();
            previousGObj = Instantiate(gmObj);
            SetSprites(previousGObj);
            // Rows get a third car once 20 s have passed since this single car was placed.
            timeForThree = Time.time + 20f;
            // Appending the spawn time makes each instance name distinct.
            previousGObj.name += Time.time;
            noOfPresentCar++;
        } else if (noOfPresentCar <= 7) {
            if (forRandomCarAfternNoOfCarCounter % forRandomCarAfternNoOfCar == 0) {
                noOfPresentCar++;
                forRandomCarAfternNoOfCarCounter++;
                gmObj = GetCar();
                // GetCar has already set the template's y; only x is replaced with a random value
                // inside [minX + 0.25, maxX - 0.1], and Instantiate copies the template's position
                // to the clone.
                gmObj.transform.position = new Vector3(Random.Range(minX + 0.25f, maxX - 0.1f), gmObj.transform.position.y, gmObj.transform.position.z);
                previousGObj = Instantiate(gmObj);
                SetSprites(previousGObj);
                previousGObj.name += Time.time;
                previousGObj.name += "SpawnMan";
            } else {
                // Flipping every row alternates lanes: even rows use lanes 0 and 2, odd rows lanes
                // 1 and 3.
                isEven = !isEven;
                int carsInRow = 2;
                if (Time.time > timeForThree) {
                    carsInRow++;
                }
                // Each pass calls GetCar, which stacks the car above previousGObj, so cases 0 and
                // 1 each set previousGObj to climb the row upward.
                for (int i = 0; i < carsInRow; i++) {
                    noOfPresentCar++;
                    forRandomCarAfternNoOfCarCounter++;
                    gmObj = GetCar();
                    switch (i) {
                        case 0:
                            if (isEven) {
                                gmObj.transform.position = new Vector3(possibleXPositions[0], gmObj.transform.position.y, gmObj.transform.position.z);
                            } else {
                                gmObj.transform.position = new Vector3(possibleXPositions[1], gmObj.transform.position.y, gmObj.transform.position.z);
                            }
                            previousGObj = Instantiate(gmObj);
                            SetSprites(previousGObj);
                            previousGObj.name += Time.time;
                            break;
                        case 1:
                            float yOffset = 0f;
                            // At complexity 2 or 3 the second car is lowered by 1.25 from the
                            // height GetCar gave it, bringing it closer to the first.
                            yOffset = typeOfGameComplexity == 1 ? 0 : 1.25f;
                            if (isEven) {
                                gmObj.transform.position = new Vector3(possibleXPositions[2], gmObj.transform.position.y - yOffset, gmObj.transform.position.z);
                            } else {
                                gmObj.transform.position = new Vector3(possibleXPositions[3], gmObj.transform.position.y - yOffset, gmObj.transform.position.z);
                            }
                            previousGObj = Instantiate(gmObj);
                            SetSprites(previousGObj);
                            previousGObj.name += Time.time;
                            previousGObj.name += "SpawnMan";
                            break;
                        case 2:
                            yOffset = 0f;
                            yOffset = typeOfGameComplexity == 1 ? 0 : 3.25f;
                            if (isEven) {
                                // The third car shares the first car's lane but is stacked above
                                // the second car.
                                gmObj.transform.position = new Vector3(possibleXPositions[0], gmObj.transform.position.y, gmObj.transform.position.z);
                            } else {
                                gmObj.transform.position = new Vector3(possibleXPositions[1], gmObj.transform.position.y, gmObj.transform.position.z);
                            }
                            // The third car is not stored in previousGObj, so the next car is still
                            // placed relative to the second.
                            var obj = Instantiate(gmObj);
                            SetSprites(obj);
                            obj.name += Time.time;
                            obj.name += "SpawnMan____2";
                            break;
                        default:
                            break;
                    }
                }
            }
        }else {
        }
    }

    /// <summary>
    /// Maps complexity 1, 2 and 3 to 1, 1.5 and 2, and any other value to 0.
    /// </summary>
    private float GetNumber() {
        switch (typeOfGameComplexity) {
            case 1:
                return 1;
            case 2:
                return 1.5f;
            case 3:
                return 2f;
            default:
                break;
        }
        return 0;
    }

    /// <summary>
    /// Vertical gap between consecutive cars; the float overload includes both ends, so it lies in
    /// [5.15, 6.75].
    /// </summary>
    private float GetPlusYPosition() {
        return Random.Range(5.15f, 6.75f);
    }

    /// <summary>
    /// Positions the next template relative to the last spawned car: x moves 1.25 to the right and
    /// wraps to minX + 0.1 at maxX, y rises by a random gap, e.g. a previous car at (1.0, 8) with
    /// maxX 2.0 gives x = minX + 0.1 and y between 13.15 and 14.75. The template itself is returned
    /// with its position set, and callers must Instantiate it.
    /// </summary>
    private GameObject GetCar() {
        if (previousGObj != null) {
            previousCarPosition = previousGObj.transform.position;
        } else {
            previousCarPosition = Vector3.one;
            previousCarPosition.y = 5f;
        }
        locV3.x = previousCarPosition.x + 1.25f;

        if (locV3.x >= maxX) {
            locV3.x = minX + 0.1f;
        }
        locV3.y = previousCarPosition.y + GetPlusYPosition();

        if (previousGObj != null) {
            var spriteName = previousGObj.GetComponent<SpriteRenderer>().sprite.name;
            var spritePrefix = "Car Racing 2D_Cars_New";
            // Adds half a unit of extra gap when the previous car's sprite name starts with one of
            // these prefixed names.
            if (spriteName.StartsWith(spritePrefix + "-3") || spriteName.StartsWith(spritePrefix + "-5") || spriteName.StartsWith(spritePrefix + "-15") || spriteName.StartsWith(spritePrefix + "-14") || spriteName.StartsWith(spritePrefix + "-13") || spriteName.StartsWith(spritePrefix + "-12") || spriteName.StartsWith(spritePrefix + "-10")) {
                locV3.y += 0.5f;
            }
        }

        // A result at or below 6, which happens when the previous car sits at about y 0.85 or
        // lower, e.g. -1 + 5.5 = 4.5, is moved up to 25.
        if (locV3.y <= 6f) {
            locV3.y = 25f;
        }
        locV3.z = 0f;
        previousIndexOfCar++;
        // carGameObjects needs at least 16 entries, since the index runs through 0 to 15.
        locGObj = carGameObjects[(newLen++)%16];
        locGObj.transform.position = locV3;
        previousCarPosition = locGObj.transform.position;
        // Clears any rotation left on the template before it is copied.
        locGObj.transform.rotation = Quaternion.identity;
        return locGObj;
    }

    private float timeForThree;
    /// <summary>
    /// Sets scale and collider size from the last two characters of the sprite name, e.g. a name
    /// ending "-15" selects case "15" and one ending "-3" selects "-3". The device factor is then
    /// applied, so a "-5" car on a phone ends at x = 0.1 × 0.625 = 0.0625 and y = 0.05 × 0.643 =
    /// 0.03215.
    /// </summary>
    private void SetSprites(GameObject car) {
        carIntNamePrevious = (++carIntNamePrevious);
        if (carIntNamePrevious > 14) {
            carIntNamePrevious = 0;
        }
        // The sprite name must be at least two characters long, or Substring throws.
        string sizeSuffix = car.GetComponent<SpriteRenderer>().sprite.name.Substring(car.GetComponent<SpriteRenderer>().sprite.name.Length - 2);

        locV3 = car.transform.localScale;
        switch (sizeSuffix) {
            case "-3":
                locV3.x = isTab ? 0.075f : 0.09f;
                locV3.y = isTab ? 0.07f : 0.055f;
                colliderSize = new Vector2(19.88f, 46.4f);
                break;
            case "-5":
                locV3.x = isTab ? 0.09f : 0.1f;
                locV3.y = isTab ? 0.07f : 0.05f;
                colliderSize = new Vector2(15.31f, 46.4f);
                break;
            case "-8":
                locV3.x = isTab ? 0.09f : 0.085f;
                locV3.y = isTab ? 0.06f : 0.05f;
                colliderSize = new Vector2(18f, 46.4f);
                break;
            case "10":
                locV3.x = IsTab() ? 0.07f : 0.07f;
                locV3.y = IsTab() ? 0.045f : 0.033f;
                colliderSize = new Vector2(26.04f, 124.6f);
                break;
            case "12":
            case "13":
                locV3.x = isTab ? 0.1f : 0.11f;
                locV3.y = 0.07f;
                colliderSize = new Vector2(17.5f, 47.7f);
                break;
            case "14":
                locV3.x = isTab ? 0.095f : 0.125f;
                locV3.y = 0.075f;
                colliderSize = new Vector2(16.5f, 50.9f);
                break;
            case "15":
                locV3.x = IsTab() ? 0.06f : 0.07f;
                locV3.y = IsTab() ? 0.031f : 0.0275f;
                colliderSize = new Vector2(28.2f, 136.6f);
                break;
            case "16":
                locV3.x = 0.085f;
                locV3.y = isTab ? 0.06f : 0.05f;
                colliderSize = new Vector2(17.75f, 46f);
                break;
            case "17":
                locV3.x = isTab ? 0.08f : 0.09f;
                locV3.y = isTab ? 0.055f : 0.05f;
                colliderSize = new Vector2(18f, 46f);
                break;
            default:
                locV3.x = 0.085f;
                locV3.y = isTab ? 0.06f : 0.05f;
                colliderSize = new Vector2(18f, 46.4f);
                break;
        }

        // The tablet or phone factor multiplies whichever base scale the switch chose.
        if (isTab) {
            locV3.x *= 0.54f;
            locV3.y *= 0.625f;
        } else {
            locV3.x *= 0.625f;
            locV3.y *= 0.643f;
        }
        car.transform.localScale = locV3;
        // BoxCollider2D size is in local space, so these large values shrink with the small
        // localScale set just above.
        car.GetComponent<BoxCollider2D>().size = colliderSize;
    }

    private Vector3 previousCarPosition, carRandomPosition;

    /// <summary>
    /// Stores a caller-supplied position in previousCarPosition.
    /// </summary>
    public void SetPreviousGOPositionBeforeDestroy(Vector3 position) {
        previousCarPosition = position;
    }

    private int dumm;
    /// <summary>
    /// Integer ranges exclude their maximum, so the results are 3 to 5, 5 to 9 or 7 to 13; any
    /// other complexity leaves fiveCar unchanged.
    /// </summary>
    private void ResetFiveCar() {
        switch (typeOfGameComplexity) {
            case 1:
                fiveCar = Random.Range(3, 6);
                break;
            case 2:
                fiveCar = Random.Range(5, 10);
                break;
            case 3:
                fiveCar = Random.Range(7, 14);
                break;
            default:
                break;
        }
    }

    private int timerStep;

    public void SetTimerStep(int timerStep) {
        this.timerStep = timerStep;
    }

    public int GetTimerStep() {
        return timerStep;
    }

    private int xCount;
    private float minX, maxX, timerValue;
    private GameObject gmObj, previousGObj;

    private float
        harDoMintBad,
        count, nextSpawnTime,
        accidentCarTime,
        minus,
        secondSpawnTime,
        repeatTime;

    private bool isTimer, isCarVisible, isDown;

    /// <summary>
    /// Lanes start at minX with a spacing of 1.5, e.g. minX = -2.25 gives -2.25, -0.75, 0.75 and
    /// 2.25.
    /// </summary>
    public void SetMiniMaxX(int curLevel) {

        var minMax = GetMiniMaxX(0);
        minX = minMax[0];
        maxX = minMax[1];

        possibleXPositions[0] = minX;
        possibleXPositions[1] = minX + 1.5f;
        possibleXPositions[2] = minX + 3f;
        possibleXPositions[3] = minX + 4.5f;
    }

    /// <summary>
    /// Showing the car schedules the first spawn 2.25 s later; hiding it stops FixedUpdate from
    /// spawning.
    /// </summary>
    public void SetCarVisible(bool isVisible) {

        isCarVisible = isVisible;
        if (isCarVisible) {
            nextSpawnTime = Time.time + 2.25f;
            secondSpawnTime = nextSpawnTime;
        }
    }

    static Dictionary<string, int> rg;
    /// <summary>
    /// In-place Fisher–Yates shuffle; the integer Range(t, Length) can return t itself, so an
    /// element may stay where it is.
    /// </summary>
    void Shuffle(GameObject[] cars) {
        for (var t = 0; t < cars.Length; t++) {
            var tmp = cars[t];
            var r = UnityEngine.Random.Range(t, cars.Length);
            cars[t] = cars[r];
            cars[r] = tmp;
        }
    }
    /// <summary>
    /// Same shuffle, applied to carIntName.
    /// </summary>
    void Shuffle() {
        for (var t = 0; t < carIntName.Length; t++) {
            var tmp = carIntName[t];
            var r = UnityEngine.Random.Range(t, carIntName.Length);
            carIntName[t] = carIntName[r];
            carIntName[r] = tmp;
        }
    }
}
