// Stand-in for the EasyTouch Controls plug-in's ETCJoystick and ETCAxis (global namespace, see README).
using UnityEngine;

/// <summary>One joystick axis and the transform it drives.</summary>
public class ETCAxis
{
    public Transform directTransform;
}

public class ETCJoystick : MonoBehaviour
{
    public ETCAxis axisX = new ETCAxis();
    public ETCAxis axisY = new ETCAxis();
}
