/*
 * Shows the img objects one at a time, hiding the previous one each time the accumulated timer
 * passes 0.05 seconds, and wraps from the last object back to the first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageAnim : MonoBehaviour {

    public GameObject[] img; 
    private float time;
    private int ind;
	
	// Update is called once per frame
	void FixedUpdate () {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the timer advances once
        // per physics step.
        time += Time.deltaTime;

        if(time > 0.05f)
        {
            if(ind == 0)
            {
                img[ind].SetActive(true);
                img[img.Length - 1].SetActive(false);
                ind++;
            }
            else if(ind >= img.Length - 1)
            {
                img[ind - 1].SetActive(false);
                img[ind].SetActive(true);
                ind = 0;
            }
            else
            {
                img[ind-1].SetActive(false);
                img[ind].SetActive(true);
                ind++;
            }
            time = 0;
        }
	}
}
