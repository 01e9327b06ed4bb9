/*
 * Attaches a single public name string to a game object.
 */
using UnityEngine;
public class VehicleInfo : MonoBehaviour
{
    public string name;
}
