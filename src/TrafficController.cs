/*
 * Holds two GameObject references, HighEndTS and LowEndTS, set in the Inspector, and a public
 * SetTraffic method with an empty body.
 */
using UnityEngine;

public class TrafficController : MonoBehaviour {

    public GameObject HighEndTS;
    public GameObject LowEndTS;

    public void SetTraffic()
    {
    }

}
