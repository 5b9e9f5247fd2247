/// <summary>
/// IM 消息类型
/// </summary>
public class IMNotificationType {
    // IM 登录
    public const string IM_LOGIN = "IM_Login";

    // IM 打开聊天房间
    public const string IM_OPENCHATROOM = "IM_OpenChatRoom";

    // IM 退出登录
    public const string IM_LOGINEXIT = "IM_LoginExit";
}
