// Stand-in for the on-screen SteeringWheel: its input is the virtual axis "Horizontal" (-1 to 1).
using UnityEngine;

public class SteeringWheel : MonoBehaviour
{
    public float maximumSteeringAngle = 200f;

    public float GetInput()
    {
        return Input.GetAxis("Horizontal");
    }

    // The wheel's turn in degrees.
    public float GetAngle()
    {
        return GetInput() * maximumSteeringAngle;
    }

    public bool isPressed()
    {
        return GetInput() != 0f;
    }
}
