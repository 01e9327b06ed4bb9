// Stand-in for NGUI's UIPlaySound: a button click sound that is switched on or off.
using UnityEngine;

public class UIPlaySound : MonoBehaviour
{
}
