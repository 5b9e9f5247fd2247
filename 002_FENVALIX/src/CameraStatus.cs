/// <summary>
/// 看房摄像机的状态
/// </summary>
public enum CameraStatus
{
    worldAerialView,
    Indoor,
}
