/*
 * Starts a phone call through the animation handler on levels 10, 11 and 13 to 17, or when the A
 * key is pressed, and ends it three seconds after StartConversation. ShowPhone and HidePhone
 * toggle the phone object, and HidePhone also brings the HUD back.
 */
using UnityEngine;

public class PhoneCallBehaviour : MonoBehaviour {

    GrappleAndClimbingAnimationHandler animHandler;
    public GameObject Phone;
    public bool isOnCall;


    void Start()
    {
        Phone.SetActive(false);
        // The handler must be on the same object, because AttendPhoneCall and DisconnectPhoneCall
        // call it.
        animHandler = GetComponent<GrappleAndClimbingAnimationHandler>();

        if (UserPrefs.currentLevel == 10 || UserPrefs.currentLevel == 11 || UserPrefs.currentLevel == 13 || UserPrefs.currentLevel == 14 || UserPrefs.currentLevel == 15 || UserPrefs.currentLevel == 16 || UserPrefs.currentLevel == 17)
            AttendPhoneCall();
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.A))
        {
            AttendPhoneCall();
        }    
      
        else if (Input.GetKeyDown(KeyCode.D))
        {          
        }
   
    }
    

    public void AttendPhoneCall() {

        isOnCall = true;
        animHandler.Toggle_PhoneCall(true);
    }        

    public void ShowPhone() {
        
        Phone.SetActive(true);
    }

    public void HidePhone() {

        Phone.SetActive(false);
        SingeltonBase<GameManager>.Instance.gameplayScript.EnableHUD();
    }

    public void StartConversation() {

        // The delayed disconnect checks isOnCall, so ending a call that has already ended does
        // nothing.
        Invoke("DisconnectPhoneCall", 3);
        Debug.Log("Trigger CutScene Here");
    }

    public void DisconnectPhoneCall(){

        if (isOnCall)
        {
            isOnCall = false;
            animHandler.Toggle_PhoneCall(false);
        }
    }

    public void ResumeNormalMovement() {

        Debug.Log("Trigger CutScene Here");
    }
}
