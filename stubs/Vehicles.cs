// Stand-in for the vehicle plug-ins: Simple Waypoint System's hoMove and Realistic Car Controller's CarControllerV2, as value holders.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public float speed;
    public bool moving = true;

    public void Stop() => moving = false;
}

public class CarControllerV2 : MonoBehaviour
{
    public bool useAccelerometerForSteer, steeringWheelControl;
    public float Speed;
}
