/*
 * Maps server-relative resource paths to full static resource addresses for the current
 * environment.
 */
using RALNOZA.Core.Main;

/// <summary>
/// 资源地址工具
/// </summary>
public static class ToolHelp
{
    /// <summary>
    /// 服务器上的相对路径（如 "/portrait/..."、"/base/version/Version.txt"）转成当前环境静态资源地址
    /// </summary>
    public static string GetTextruePath(string serverPath)
    {
        // Every non-production environment uses the test host, and serverPath must carry its own
        // leading slash.
        if (QCConfig.currentEnvironment == QCDefaults.ENVIRONMENT_TYPE.PRODUCTION)
        {
            return "https://assets.example/static/resource" + serverPath;
        }
        return "https://assets-test.example/static/resource" + serverPath;
    }
}
