// Stand-in for iTS's TSTrafficAI: the traffic driver; other components may take its steering and speed through its delegates.
using UnityEngine;

public class TSTrafficAI : MonoBehaviour
{
    public delegate void UpdateAIDelegate(float steering, float brake, float throttle, bool isUpSideDown);
    public delegate void UpdateCarSpeedDelegate(out float carSpeed);

    public UpdateAIDelegate OnUpdateAI;
    public UpdateCarSpeedDelegate UpdateCarSpeed;
}
