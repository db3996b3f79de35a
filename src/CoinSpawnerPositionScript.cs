/*
 * Spawns coins on the track in two ways: pairs of coins 1.5 apart at a random x, and vertical
 * columns along one track edge. Start finds TrackMove, UIManagerScript and CarController by scene
 * path, reads the complexity and runs one BulkSpawn. Spawning in FixedUpdate needs both
 * SetCarVisible(true) and SetTapToStart. Each spawn method returns the delay until its next run,
 * and FixedUpdate adds that delay to the matching deadline.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class CoinSpawnerPositionScript : SharedObject {
    private float maxX;          // To set to the right end of the track as coin spawn point 
    private float minX;        // To set to lieft end of the track as coin spawn position
    /// <summary>
    /// Deadlines compared against Time.time; each is pushed forward from its own value, not from
    /// the current time.
    /// </summary>
    private float nextSpawnTime, repeatTime, nextBulkSpawnTime;
    private int typeOfGameComplexity;  // To store what type of game player has chose(simple,medium or hard)
    public GameObject coinGameObject; // To store coin object to spawn as instance
    /// <summary>
    /// isBulkSpawing makes SpawnCoin skip its pair while a column is being laid.
    /// </summary>
    private bool isCarVisible, isBulkSpawing; //Is Car visible
    private UIManagerScript ui;
    private CarController car;
    private TrackMove trackMove;
    private Quaternion q = new Quaternion();
    private Vector3 locV3;
    /// <summary>
    /// Insets both edges by 0.2, so random coin x values and column edges stay 0.2 inside the track
    /// bounds.
    /// </summary>
    private void SetMiniMax() {
        var minMax = GetMiniMaxX(0);
        minX = minMax[0] + 0.2f;
        maxX = minMax[1] - 0.2f;
        isBulkSpawing = false;
    }
    private bool isTapToStart = false;
    void Start() {
        SetMiniMax();
        // If any of these paths or components is missing, Start throws a NullReferenceException
        // here.
        trackMove = GameObject.Find("TrackParentGameObject/Track").GetComponent<TrackMove>();
        ui = GameObject.Find("UIManager").GetComponent<UIManagerScript>();
        car = GameObject.Find("NewCarPlayer").GetComponent<CarController>();
        isTapToStart = false;
        // A missing or non-numeric value leaves complexity 0, so column counts fall back to 4 or 5
        // and the bulk delay gets no extra seconds.
        int.TryParse(PlayerPrefs.GetString(Constantss.Selected_TypeOfGameComplexity), out typeOfGameComplexity);
        repeatTime = GetRepeatTime();
        // Lays a column immediately if the player car's gear is on; the returned delay is
        // discarded.
        BulkSpawn();
    }
    /// <summary>
    /// Places 20 coin pairs at once from y = 10 in steps of 0.66, e.g. pair 19 sits at y 22.54 and
    /// 24.04, then starts the coroutine that adds more pairs one frame at a time.
    /// </summary>
    private void FillTrackWithCoins() {
        {
            float startY = 10f;
            for (int ij = 0; ij < 20; ij++)
            {
                locV3.x = UnityEngine.Random.Range(minX, maxX);
                locV3.y = startY + 0.66f * ij;
                Instantiate(coinGameObject, locV3, q);
                locV3.y += 1.5f;
                Instantiate(coinGameObject, locV3, q);
            }
        }
        StartCoroutine(FillTrackWithCoinsOverFrames());
    }
    /// <summary>
    /// Adds 180 more pairs, one per frame, so the instantiation is spread over 180 frames.
    /// </summary>
    private IEnumerator FillTrackWithCoinsOverFrames()
    {
        yield return new WaitForEndOfFrame();
        float startY = 10f;
        for (int ij = 0; ij < 180; ij++)
        {
            locV3.x = UnityEngine.Random.Range(minX, maxX);
            locV3.y = startY + 0.66f * ij;
            Instantiate(coinGameObject, locV3, q);
            locV3.y += 1.5f;
            Instantiate(coinGameObject, locV3, q);
            yield return new WaitForEndOfFrame();
        }
    }

    private float GetRepeatTime() {
        return Random.Range(2.5f, 3.25f);
    }

    /// <summary>
    /// A late deadline still advances from its old value, e.g. nextSpawnTime 10 checked at 10.02
    /// with a delay of 3 becomes 13. The bulk delay is 15 to 20 s plus twice the complexity, e.g.
    /// 17 + 6 = 23 at complexity 3.
    /// </summary>
    void FixedUpdate() {
        if (isCarVisible && isTapToStart) {
            nextBulkSpawnTime += Time.time >= nextBulkSpawnTime ? BulkSpawn() + (typeOfGameComplexity * 2) : 0f;
            nextSpawnTime += Time.time > nextSpawnTime ? SpawnCoin() : 0f;
        }
    }

    private float SpawnCoin() {
        if (!isBulkSpawing) {
            // Any exception, such as a missing reference, is swallowed, and a delay is still
            // returned so the schedule keeps advancing.
            try { 
                if (trackMove.GetGear() && !ui.IsGamePause()) {
                    locV3.x = Random.Range(minX, maxX);
                    locV3.y = 14f;
                    Instantiate(coinGameObject, locV3, q);
                    locV3.y += 1.5f;
                    Instantiate(coinGameObject, locV3, q);
                } else {
                    // Paused or out of gear, the deadline moves 2 s here and FixedUpdate then adds
                    // the returned delay on top, e.g. 2 + 3 = 5 s.
                    nextSpawnTime += 2f;
                }
                return GetRepeatTime();
            } catch {
                return GetRepeatTime();
            }
        }
        return GetRepeatTime();
    }

    /// <summary>
    /// The integer Range(15, 21) yields 15 to 20 s before the next column; with the gear off it
    /// retries after 2 s.
    /// </summary>
    private float BulkSpawn() {
        if (car.GetGear()) {
            BulkSpawnNew();
            return Random.Range(15, 21);
        } else {
            return 2f;
        }
    }

    private void BulkSpawnNew() {
        isBulkSpawing = true;
        int flips = Random.Range(5, 8);
        int multiply = -1;
        // This loop exits with multiply = 1 when flips is odd and -1 when it is even, choosing the
        // left or right edge.
        for (int i = 0; i < 11; i++) {
            if (i == flips) {
                break;
            }
            multiply *= -1;
        }

        // This local shadows the field and starts from the prefab's position, so the prefab's z is
        // kept.
        Vector3 locV3 = this.coinGameObject.transform.position;
        // flips is 5, 6 or 7 and two of those are odd, so the left edge is chosen about two thirds
        // of the time.
        locV3.x = (multiply == 1) ? minX : maxX;
        locV3.y = 16f;
        int count = Random.Range(4, 6);

        // Column lengths are 3–5, 6–8 and 8–11 coins for complexity 1, 2 and 3.
        switch (typeOfGameComplexity) {
            case 1:
                count = Random.Range(3, 6);
                break;
            case 2:
                count = Random.Range(6, 9);
                break;
            case 3:
                count = Random.Range(8, 12);
                break;
            default:
                break;
        }
        // Coins start at y = 17 and step up by 1; a paused iteration places nothing and does not
        // advance y.
        for (int i = 0; i < count; i++) {
            if (!ui.IsGamePause()) {
                locV3.y += 1f;
                Instantiate(coinGameObject, locV3, q);
            }
        }
        isBulkSpawing = false;
    }

    /// <summary>
    /// Coroutine variant: it waits for the end of the frame, then places 4 or 5 coins from y =
    /// 10.75 upward in steps of 0.75, 0.3 unscaled seconds apart. isBulkSpawing stays true across
    /// these yields, which suppresses SpawnCoin meanwhile.
    /// </summary>
    private IEnumerator BulkSpawnCour() {
        isBulkSpawing = true;
        yield return new WaitForEndOfFrame();
        int flips = Random.Range(5, 10);
        int multiply = -1;
        for (int i = 0; i < 11; i++) {
            if (i == flips) {
                break;
            }
            multiply *= -1;
        }

        Vector3 locV3 = this.coinGameObject.transform.position;
        locV3.x = (multiply == 1) ? minX : maxX;
        locV3.y = 10f;
        int count = Random.Range(4, 6);
        for (int i = 0; i < count; i++) {
            if (car.GetGear() && !ui.IsGamePause()) {
                // WaitForSecondsRealtime ignores Time.timeScale, so the spacing holds even when
                // time is slowed.
                yield return new WaitForSecondsRealtime(0.3f);
                locV3.y += 0.75f;

                Instantiate(coinGameObject, locV3, q);
            }
        }

        isBulkSpawing = false;
    }

    /// <summary>
    /// Instantiates 20 coins at the prefab's own position, one every 0.5 unscaled seconds.
    /// </summary>
    private IEnumerator SpawnCoinEveryHalfSecond() {
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < 20; i++) {
            yield return new WaitForSecondsRealtime(0.5f);
            Instantiate(coinGameObject);
        }
    }

    /// <summary>
    /// The first coin pair comes 1 s after the car becomes visible; the bulk deadline is set only
    /// by SetTapToStart.
    /// </summary>
    public void SetCarVisible(bool isVisible) {
        isCarVisible = isVisible;
        if (isCarVisible) {
            nextSpawnTime = Time.time + 1f;
        }
    }

    /// <summary>
    /// The first column in FixedUpdate comes 10 s after the tap.
    /// </summary>
    public void SetTapToStart() {
        isTapToStart = true;
        nextBulkSpawnTime = Time.time + 10;
    }
}
