/*
 * Each time this object is enabled, it shows objects for the current level: level 8 shows its set,
 * level 20 shows both sets, and other levels hide both.
 */
using UnityEngine;

public class ObjectMenuEventListner : MonoBehaviour {

    public GameObject level8Objects;
    public GameObject level20Objects;

    void OnEnable () {
        if (UserPrefs.currentLevel == 8) {
            level8Objects.SetActive(true);

        }
        else if (UserPrefs.currentLevel == 20) {
            level8Objects.SetActive(true);
            level20Objects.SetActive(true);

        }
        else {
            level8Objects.SetActive(false);
            level20Objects.SetActive(false);


        }
    }
	
}
