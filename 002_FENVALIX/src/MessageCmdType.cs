/// <summary>
/// 演示通道的消息类型（200：对演示邀请的答复 "agree"/"dis"）
/// </summary>
public enum MessageCmdType
{
    TYPE_DEMONSTRATION_RESULT = 200,
}
