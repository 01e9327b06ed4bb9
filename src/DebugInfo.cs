/*
 * Each frame writes the steering wheel's input value, angle and pressed state into debugLabel as
 * one text line.
 */
using UnityEngine;

public class DebugInfo : MonoBehaviour {

    public UILabel debugLabel;
    public SteeringWheel steeringWheelController;

    void Update () {
        debugLabel.text = "Input value: " + steeringWheelController.GetInput() +
            " Angle value: " + steeringWheelController.GetAngle() +
                " Pressed: " + steeringWheelController.isPressed();
    }
}
