using UnityEngine;

/// <summary>
/// Has no behaviour.
/// </summary>
public class LevelsGlobalScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
}
