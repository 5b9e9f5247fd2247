/*
 * Registers the server hosts for the development, test and production environments, then installs
 * three static or instance hooks on the shared QCNetManager. Each environment gets three entries,
 * keyed by QCDefaults.DEFAULT, "QQ" and "Upload". Only the last constructor flag differs by
 * environment: false for development, true for test and production. The hooks read
 * AppProxy.instance.authorization and QCConfig.language when a request is built. That means
 * AppProxy must exist and the language must be set before the first request goes out, not before
 * this command runs.
 */
using BestHTTP;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Manager.Net;
using RALNOZA.Manager.Server;

/// <summary>
/// 网络配置
/// </summary>
public class NetConfigCommand : SimpleCommand
{
    #region 方法
    public override void Execute(INotification notification)
    {
        //开发
        QCServerManager.AddServer(QCDefaults.ENVIRONMENT_TYPE.DEVELOPMENT, QCDefaults.DEFAULT, new QCServer("test-api.homeservice.example", 0, QCDefaults.PLATFORM_TYPE.NULL, string.Empty, string.Empty, false));
        QCServerManager.AddServer(QCDefaults.ENVIRONMENT_TYPE.DEVELOPMENT, "QQ", new QCServer("203.0.113.10", 0, QCDefaults.PLATFORM_TYPE.NULL, string.Empty, string.Empty, false));
		QCServerManager.AddServer(QCDefaults.ENVIRONMENT_TYPE.DEVELOPMENT, "Upload", new QCServer("test-api.homeservice.example", 0, QCDefaults.PLATFORM_TYPE.NULL, string.Empty, string.Empty, false));
		//测试
		QCServerManager.AddServer(QCDefaults.ENVIRONMENT_TYPE.TEST, QCDefaults.DEFAULT, new QCServer("test-api.homeservice.example", 0, QCDefaults.PLATFORM_TYPE.NULL, string.Empty, string.Empty, true));
        QCServerManager.AddServer(QCDefaults.ENVIRONMENT_TYPE.TEST, "QQ", new QCServer("203.0.113.10", 0, QCDefaults.PLATFORM_TYPE.NULL, string.Empty, string.Empty, true));
		QCServerManager.AddServer(QCDefaults.ENVIRONMENT_TYPE.TEST, "Upload", new QCServer("test-api.homeservice.example", 0, QCDefaults.PLATFORM_TYPE.NULL, string.Empty, string.Empty, true));
        //生产
        QCServerManager.AddServer(QCDefaults.ENVIRONMENT_TYPE.PRODUCTION, QCDefaults.DEFAULT, new QCServer("api.homeservice.example", 0, QCDefaults.PLATFORM_TYPE.NULL, string.Empty, string.Empty, true));
        QCServerManager.AddServer(QCDefaults.ENVIRONMENT_TYPE.PRODUCTION, "QQ", new QCServer("203.0.113.10", 0, QCDefaults.PLATFORM_TYPE.NULL, string.Empty, string.Empty, true));
		QCServerManager.AddServer(QCDefaults.ENVIRONMENT_TYPE.PRODUCTION, "Upload", new QCServer("api.homeservice.example", 0, QCDefaults.PLATFORM_TYPE.NULL, string.Empty, string.Empty, true));

        // These delegates run per request: SetGetData adds body fields, SetHead adds headers, and
        // RequestBefore can queue the authorization request.
        QCNetManager.instance.SetGetData = SetGetData;
        QCNetManager.instance.SetHead = SetHead;
        QCNetManager.instance.RequestBefore = RequestBefore;
    }
    public static void SetGetData(QCNetRequest netRequest)
    {
        // Exact string match, so only this one api gets the authCode field; every other request is
        // left unchanged.
        if (netRequest.api == "user/check/v1/code/check")
        {
            netRequest.AddData("authCode", AppProxy.instance.authorization);
        }
    }
    public static void SetHead(HTTPRequest request, QCNetRequest netRequest)
    {
        // Every api except the code-get call carries x-authorization, including an empty or unset
        // value if the proxy holds one.
        if (netRequest.api != "user/auth/v1/code/get")
        {
            request.SetHeader("x-authorization", AppProxy.instance.authorization);
        }
        // A language other than ZH_CN or EN_US sends no x-locale header at all.
        if (QCConfig.language == QCDefaults.Language.ZH_CN)
        {
            request.SetHeader("x-locale", "zh-CN");
        }
        else if (QCConfig.language == QCDefaults.Language.EN_US)
        {
            request.SetHeader("x-locale", "en-US");
        }

        // Set on every request regardless of api or language.
        request.SetHeader("X-Forwarded-For", NetHelper.ip);
    }
    public void RequestBefore()
    {
        // Compares against the literal string "-2"; any other value, including null, skips the
        // queue.
        if (AppProxy.instance.authorization == "-2")
        {
            // Queues AppProxy.instance.AuthorizationRequest through QCNetManager with the flag
            // true.
            QCNetManager.instance.Add(AppProxy.instance.AuthorizationRequest, true);
        }
    }
    #endregion
}
