/*
 * Declares a component whose only method, Start, is empty.
 */
using UnityEngine;

public class GangstersHandler : MonoBehaviour
{
    void Start()
    {
        
    }
}
