/*
 * Carries out login screen actions forwarded by QCLoginMediator, which sends every request under
 * this NAME and puts the original name in Type, so Execute switches on Type. It needs the
 * registered QCLoginMediator to read and write QCLoginPage fields, and AppProxy to send requests;
 * if either is missing it returns without doing anything. Button types either validate input and
 * call the proxy, or open other pages. Success replies then chain: password login or third-party
 * register requests all user info, and the info reply closes the loading popup, updates navigation
 * and opens QCHouseToolPage on the background layer.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using UnityEngine;

public class QCLoginCommand : SimpleCommand
{
    public const string NAME = "QCLoginCommand";
    /// <summary>
    /// Cached lookups that the mediator and proxy properties below fill in.
    /// </summary>
    QCLoginMediator _mediator;
    AppProxy _proxy;
    public override void Execute(INotification notification)
    {
        if (mediator == null)
        {
            return;
        }
        if (proxy == null)
        {
            return;
        }
        switch (notification.Type)
        {
            case QCLoginMediator.QCLOGIN_ONFORGETPASSWORDBTN_CLICK:
                SendNotification(UIMediator.UI_SHOW_VIEW, ForgetPasswordPage.NAME);
                break;

            case QCLoginMediator.QCLOGIN_ONLOGINBTN_CLICK:
                // The message is cleared first so that an earlier error does not remain after a
                // later submit.
                mediator.view.RemainText.text = string.Empty;
                // Checks run in this order: empty user name, empty password, then format. The
                // first failure writes its text to RemainText, and nothing is sent.
                if (string.IsNullOrEmpty(mediator.view.UserNameInput.text))
                {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(17);
                }
                else if (string.IsNullOrEmpty(mediator.view.PasswordInput.text))
                {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(3);

                }
                else
                {
                    if (mediator.view.CurrentCountData != null && mediator.view.UserNameInput.text.Length <= 11)
                    {
                        if (UnityUtilTools.MobilePhoneMatch((ECountrytype)mediator.view.CurrentCountData.id, mediator.view.UserNameInput.text))
                        {
                            SendQCLoginVO data = new SendQCLoginVO();
                            data.loginName = mediator.view.UserNameInput.text;
                            data.pwd = mediator.view.PasswordInput.text;
                            // Only the name and password are sent; the reply comes back later as
                            // the password-login success case below.
                            proxy.Send_Login(data);
                        }
                        else
                        {
                            mediator.view.RemainText.text = TextDataManager.Instance.GetText(9);
                        }
                    }
                    else
                    {
                        if (UnityUtilTools.EmailMatch(mediator.view.UserNameInput.text))
                        {
                            SendQCLoginVO data = new SendQCLoginVO();
                            data.loginName = mediator.view.UserNameInput.text;
                            data.pwd = mediator.view.PasswordInput.text;
                            proxy.Send_Login(data);
                        }
                        else
                        {
                            mediator.view.RemainText.text = "邮箱格式不符合";
                        }
                    }
                }

                break;

            case QCLoginMediator.QCLOGIN_ONQQLOGINBTN_CLICK:
                SDKManager.Instance.GetAuthFromThirdPlatform(cn.sharesdk.unity3d.PlatformType.QQ);
                break;

            case QCLoginMediator.QCLOGIN_ONREGISTBTN_CLICK:
                SendNotification(UIMediator.UI_SHOW_VIEW, QCTelRegistPage.NAME);
                break;

            case QCLoginMediator.QCLOGIN_ONSINALOGINBTN_CLICK:
                break;

            case QCLoginMediator.QCLOGIN_ONVERIFICATIONCODELOGINBTN_CLICK:
                SendNotification(UIMediator.UI_SHOW_VIEW, QCVerificationCodeLoginPage.NAME);
                break;

            case QCLoginMediator.QCLOGIN_ONWECHATBTN_CLICK:
                SDKManager.Instance.GetAuthFromThirdPlatform(cn.sharesdk.unity3d.PlatformType.WeChat);
                break;

            // Login success does not switch pages directly: it requests all user info and shows
            // the loading popup, and the info reply case finishes the move.
            case "net_api_succeeduser/login/v1/account/pwd/login":
                proxy.Send_GetAllUserInfo();
                SendNotification(UIMediator.UI_SHOW_VIEW, LoadingPage.NAME, UIType.LAYER_POPUP);
                break;
            case UIViewBase.EVENT_VIEW_ENTER:
                // Auto login runs only when the flag is set and the stored auth code is non-empty.
                // The code is assigned to proxy.authorization before Send_CheckAuthCode is called.
                if (PlayerPrefsManager.GetBoolean("qc_automatic_login"))
                {
                    DebugConsole.Log(PlayerPrefsManager.GetBoolean("qc_automatic_login"));
                    string phone_number = PlayerPrefsManager.GetString("phone_number");
                    string authEncode = PlayerPrefsManager.GetString("qc_auth_code");
                    if (!string.IsNullOrEmpty(authEncode))
                    {
                        proxy.authorization = authEncode;
                        proxy.Send_CheckAuthCode();
                    }
                }

                break;

            // Third-party register success requests user info without opening the loading popup.
            case "net_api_succeeduser/register/v1/third/register":
                proxy.Send_GetAllUserInfo();
                break;
            case "net_api_succeedbuild/user/v1/info/get":
                DebugConsole.Log("获取用户全部信息接口调用成功");
                // Closes the loading popup, dispatches a navigation change with MyHomeTab, then
                // shows QCHouseToolPage on the background layer.
                SendNotification(UIMediator.UI_REMOVE_VIEW, LoadingPage.NAME, UIType.LAYER_POPUP);
				ShowNagationVO data1 = new ShowNagationVO(false,NagationTab.MyHomeTab);
                QCMessageManager.instance.Dispatch(NagationCommand.NAME, data1, NagationMediator.CHANGE_DATA);
                SendNotification(UIMediator.UI_SHOW_VIEW, QCHouseToolPage.NAME, UIType.LAYER_BACKGROUND);
                break;

            case QCLoginMediator.CHANGETEL_DROPDOWN_TIPS:
                // Relays the dropdown tip text to GlobalPromptMediator, with this mediator's name
                // as the Type.
                SendNotification(GlobalPromptMediator.NAME, notification.Body, mediator.MediatorName);
                break;
        }

    }
    /// <summary>
    /// Looks the mediator up on first use and keeps it; a null result is looked up again on the
    /// next access.
    /// </summary>
    public QCLoginMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(QCLoginMediator.NAME) as QCLoginMediator;
            }
            return _mediator;
        }
    }

    /// <summary>
    /// Same lazy lookup and caching, for AppProxy.
    /// </summary>
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            }
            return _proxy;
        }
    }
}
