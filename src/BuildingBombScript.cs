/*
 * Swaps scene objects in two stages: an immediate disable/enable pass, then a later pass run by
 * DelayFunction. With isLastLevel set, enabling this component runs the sequence with a 2-second
 * delay. Otherwise the sequence starts when a collider tagged "Underboss" enters, with a
 * 1.5-second delay.
 */
using UnityEngine;

public class BuildingBombScript : MonoBehaviour {

    public bool isLastLevel = false;
    public GameObject[] ObjectsToDisable;
    public GameObject[] ObjectsToEnable;
    public GameObject[] ObjectsToDisableWithDelay;
    public GameObject[] ObjectsToEnableWithDelay;
	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        if (isLastLevel == true)
        {
            foreach (GameObject g in ObjectsToDisable)
            {
                g.SetActive(false);
            }
            foreach (GameObject g in ObjectsToEnable)
            {
                g.SetActive(true);
            }
            Invoke("DelayFunction", 2f);
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Underboss") {
			// The entering object is expected to carry both civilianScript and Animator; turning
			// them off freezes that character in place.
			col.GetComponent<civilianScript>().enabled = false;
			col.GetComponent<Animator>().enabled = false;
			foreach(GameObject g in ObjectsToDisable)
			{
				g.SetActive(false);
			}
			foreach(GameObject g in ObjectsToEnable)
			{
				g.SetActive(true);
			}
			Invoke("DelayFunction",1.5f);
		}
	}
    /// <summary>
    /// Second stage of the swap, run through Invoke; as in the first stage, disabling happens
    /// before enabling.
    /// </summary>
    void DelayFunction()
    {
        foreach (GameObject g in ObjectsToDisableWithDelay)
        {
            g.SetActive(false);
        }
        foreach (GameObject g in ObjectsToEnableWithDelay)
        {
            g.SetActive(true);
        }
    }
}
