// Stand-in for iTS's TSSimpleCar_Wheel: keeps a wheel's suspension compression and the anti-roll force put on it.
using UnityEngine;

public class TSSimpleCar_Wheel : MonoBehaviour
{
    public float compression;
    public float AntiRollBarForce;
}
