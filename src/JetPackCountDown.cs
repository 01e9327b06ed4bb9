using UnityEngine;
using UnityEngine.UI;

public class JetPackCountDown : MonoBehaviour
{

    public float JetpackFlyTime;
    public Image RefillBar;

    float currentTime;

    void OnEnable()
    {
        // Continues from the shared fraction. With FlyTime 0.75 and a fly time of 10 s,
        // currentTime starts at 2.5 and the bar shows 0.75.
        currentTime =  (1- CentralVariables.FlyTime) * JetpackFlyTime;
        RefillBar.enabled = true;
        RefillBar.fillAmount = 0;

        // For disable in Tutorial

        if(UserPrefs.currentLevel <= CentralVariables.TutorialsLevels)
        {
            RefillBar.enabled = false;
        }
    }
    void Start()
    {
        // Start runs after the first OnEnable, so on first enable it discards the time computed
        // there.
        currentTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(UserPrefs.currentLevel > CentralVariables.TutorialsLevels)
        {   
            CheckTimer();
        }
    }
    void CheckTimer()
    {
        
        
        
        // When time runs out, flight and the shooting camera are turned off and currentTime stays
        // at the full fly time. The fill below then becomes 0, leaving FlyTime empty.
        if (currentTime <= JetpackFlyTime)
        {
            currentTime += Time.deltaTime;
            if (currentTime >= JetpackFlyTime)
            {
                currentTime = JetpackFlyTime;               
                SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.OnPressFly(false);
                SingeltonBase<GameManager>.Instance.gameplayScript.mainCamera.GetComponent<PlayerCamera>().ShootingCamera_Status(false);
                                
            }

            // Fill drains from 1 to 0 while flying and is shared through FlyTime.
            float fill = 1 - currentTime / JetpackFlyTime;

            RefillBar.fillAmount = fill;
            
            
            CentralVariables.FlyTime = fill;     

        }
    }
}
