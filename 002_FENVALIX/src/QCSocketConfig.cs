using RALNOZA.Core.Main;
using RALNOZA.Manager.Server;

/// <summary>
/// WebSocket 连接设置：未给 uri 时连到当前环境默认服务器的地址和端口
/// </summary>
public static class QCSocketConfig
{
    /// <summary>
    /// 服务器返回：连接成功
    /// </summary>
    public const int Socket_SuccessConnect = 0;
    /// <summary>
    /// 服务器返回：授权码过期
    /// </summary>
    public const int Socket_Time_Out = -2;

    /// <summary>
    /// 完整地址；为 null 时用 ipAddress 和 ipEndPoint
    /// </summary>
    public static string uri = null;

    /// <summary>
    /// 连接等待的秒数
    /// </summary>
    public static int tryConnectTime = 5;

    public static string ipAddress
    {
        get { return QCServerManager.GetServer(QCConfig.currentEnvironment, QCDefaults.DEFAULT).ip; }
    }

    public static int ipEndPoint
    {
        get
        {
            QCServer server = QCServerManager.GetServer(QCConfig.currentEnvironment, QCDefaults.DEFAULT);
            if (server.host != 0)
            {
                return server.host;
            }
            return server.isHttps ? 443 : 80;
        }
    }
}
