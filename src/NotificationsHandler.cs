using UnityEngine;

/// <summary>
/// HUD notifications: shows the phone button when a call comes in.
/// </summary>
public class NotificationsHandler : MonoBehaviour
{
    public GameObject phoneButton;

    public void ShowPhoneButton()
    {
        phoneButton.SetActive(true);
    }
}
