/// <summary>
/// 4D 消息类型：1 独享 2 分享
/// </summary>
public enum ManuscriptPrivateType
{
    ONLY = 1,
    SHARE = 2,
}
