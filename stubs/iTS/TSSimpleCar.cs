// Stand-in for iTS's TSSimpleCar: a traffic car's driving component, switched on or off.
using UnityEngine;

public class TSSimpleCar : MonoBehaviour
{
}
