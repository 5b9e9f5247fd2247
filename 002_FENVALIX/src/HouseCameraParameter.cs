using System;

/// <summary>
/// How the house camera orbits: degrees per pointer pixel, the pitch (x) and yaw (y) limits, and how
/// fast the view follows its target angle.
/// </summary>
[Serializable]
public class HouseCameraParameter
{
    public float mouseMoveRotio = 0.2f;

    public bool limitXAngle = true;
    public float minXAngle = -89f;
    public float maxXAngle = 89f;

    public bool limitYAngle = false;
    public float minYAngle = -180f;
    public float maxYAngle = 180f;

    public float orbitSensitive = 5f;
}
