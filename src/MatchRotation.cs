using UnityEngine;

public class MatchRotation : MonoBehaviour
{
    public Transform Player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // Player must be assigned, or this throws every physics step.
        transform.rotation = Player.transform.rotation;
        // Runs after the copy so pitch is forced to 90 while the player's heading is kept.
        transform.localEulerAngles = new Vector3(90, transform.localEulerAngles.y, transform.localEulerAngles.z);
    }
}
