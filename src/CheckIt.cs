/*
 * Empty MonoBehaviour whose Start and Update have no bodies, so attaching it has no effect.
 */
using UnityEngine;

public class CheckIt : MonoBehaviour {
    void Start () {

    }

    void Update () {
    }
}
