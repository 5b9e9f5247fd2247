/// <summary>
/// AssetBundle 里资源的类型
/// </summary>
public enum EAssetBundleResType
{
    PREFAB,
    MAT,
    PNG,
    JPG,
    TGA,
    SHADER,
    FBX,
    ANIMATION,
    ANIMATOR,
    /// <summary>
    /// Audio gets one value per format: MP3, WAV and OGG.
    /// </summary>
    AUDIO_MP3,
    AUDIO_WAV,
    AUDIO_OGG,
    ASSET,
}
