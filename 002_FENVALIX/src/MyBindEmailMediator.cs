/*
 * Connects the bind-email page to MyBindEmailCommand. It subscribes to three button messages,
 * view_enter_event and two network responses. Except view_enter_event, each is re-sent under
 * MyBindEmailCommand.NAME with a null body and the original name as the Type, so one command
 * handles every action. view_enter_event instead clears the page's inputs through view.Init.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class MyBindEmailMediator : Mediator
{
    public new const string NAME = "MyBindEmailMediator";
    public const string MYBINDEMAIL_BACKBTN_CLICK = "mybindemail_backbtn_click";
    public const string MYBINDEMAIL_GETCODEBTN_CLICK = "mybindemail_getcodebtn_click";
    /// <summary>
    /// Must match the page's dispatched string character for character, including its spelling, or
    /// bind clicks are never received.
    /// </summary>
    public const string MYBINDEMAIL_BINDBTN_CLICK = "mybindemail_bindbtn_cllick";

    #region [Constructor]	

    public MyBindEmailMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent)
    {
    }
    #endregion
	#region [Public_Method]

	public override IList<string> ListNotificationInterests()
	{
	    // Only names in this list reach HandleNotification.
	    List<string> result = new List<string>()
	    {
            MYBINDEMAIL_BACKBTN_CLICK,MYBINDEMAIL_BINDBTN_CLICK,MYBINDEMAIL_GETCODEBTN_CLICK,
            "view_enter_event",
            "user/register/v1/email/code/get",
            "net_api_succeeduser/info/v1/email/bind"

    };
	    return result;
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
		    case MYBINDEMAIL_BACKBTN_CLICK:
		        SendNotification(MyBindEmailCommand.NAME, null, MYBINDEMAIL_BACKBTN_CLICK);
                break;
            case MYBINDEMAIL_BINDBTN_CLICK:
                SendNotification(MyBindEmailCommand.NAME, null, MYBINDEMAIL_BINDBTN_CLICK);
                break;
            case MYBINDEMAIL_GETCODEBTN_CLICK:
                SendNotification(MyBindEmailCommand.NAME, null, MYBINDEMAIL_GETCODEBTN_CLICK);
                break;
            case "user/register/v1/email/code/get":
                SendNotification(MyBindEmailCommand.NAME, null, "user/register/v1/email/code/get");
                break;
            case "view_enter_event":
                // Clears both input fields each time the page is entered.
                view.Init();
                break;
            case "net_api_succeeduser/info/v1/email/bind":
                SendNotification(MyBindEmailCommand.NAME, null, "net_api_succeeduser/info/v1/email/bind");
                break;
        }
	}
    #endregion

    #region [Helper_Method]

    /// <summary>
    /// 获取View
    /// </summary>
    public MyBindEmailPage view { get { return ViewComponent as MyBindEmailPage; } }
	#endregion
	#region [Event_Handler]
	#endregion
}
