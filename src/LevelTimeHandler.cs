/*
 * Starts the HUD countdown with levelTime seconds, either at Start when startOnActive is set or
 * later when StartTimer is called.
 */
using UnityEngine;

public class LevelTimeHandler : MonoBehaviour
{
    // Float
    public float levelTime = 120;
    //Bool
    public bool startOnActive = true;
    // Use this for initialization
    void Start()
    {
        if (startOnActive)
            StartTimer();
    }

    public void StartTimer()
    {
        // When the HUD listener is missing, no timer starts.
        if (SingeltonBase<GameManager>.Instance.gameplayScript.hudListner)
            SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.StartCountdownTimer(levelTime);
    }

    void OnDisable()
    {
    }

}
