/*
 * Refills the jetpack bar after flight. On enable it turns the shared CentralVariables.FlyTime
 * fraction into remaining cooldown seconds; each Update then counts down, sets the bar's fill and
 * writes that fill back to FlyTime. Tutorial levels hide the bar and skip the countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class JetPackCoolDown : MonoBehaviour
{

    public float JetpackCoolDownTime;
    public Image RefillBar;

    float remainingTime;

    void OnEnable()
    {
        // Example: FlyTime 0.25 and a cooldown of 8 give 6 seconds left, and the fill computed
        // below starts at 1 - 6/8 = 0.25, carrying on from the current FlyTime.
        remainingTime = (1 - CentralVariables.FlyTime) * JetpackCoolDownTime;



        RefillBar.enabled = true;
        RefillBar.fillAmount = 0;

        // For disable in Tutorial

        if (UserPrefs.currentLevel <= CentralVariables.TutorialsLevels)
        {
            RefillBar.enabled = false;
        }
    }
	void Start () {
        // Start runs after the first OnEnable and keeps the time computed there.
	}
	
	// Update is called once per frame
	void Update () {

        if (UserPrefs.currentLevel > CentralVariables.TutorialsLevels)
        {
            CheckTimer();
        }
    }
    void CheckTimer()
    {
        if (remainingTime > 0)
        {
            remainingTime -= Time.deltaTime;
            if (remainingTime <= 0)
            {
                
                // Once time reaches zero the bar hides and the outer check stops further updates,
                // but the fill for this last frame is still written.
                RefillBar.enabled = false;
            }

            float fill = 1 - remainingTime / JetpackCoolDownTime;

            RefillBar.fillAmount = fill;
            CentralVariables.FlyTime = fill;    
        }
    }
}
