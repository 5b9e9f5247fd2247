/// <summary>
/// 标记所有的消息请求
/// </summary>
public class C2SMessageId
{

}
