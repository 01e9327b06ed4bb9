// Stand-in for iTS's TSNavigation: a traffic car's route finding, switched on or off.
using UnityEngine;

public class TSNavigation : MonoBehaviour
{
}
