/// <summary>
/// 资源类型
/// </summary>
public class QCResourceType
{
    /// <summary>
    /// Values count from zero in declaration order: JSON 0, Texture2D 1, Byte 2, AssetBundle 3.
    /// </summary>
    public enum AssetType
    {
        JSON,
        Texture2D,
        Byte,
        AssetBundle,
    }
}
