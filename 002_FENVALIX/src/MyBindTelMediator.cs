/*
 * Connects the bind-phone page to MyBindTelCommand. It subscribes to the back, next and
 * dropdown-tip messages. It re-sends each one under MyBindTelCommand.NAME with the original name
 * as the Type. Only the dropdown tip keeps its body, which holds the prompt text. The view
 * property gives the command access to the page's input and the selected country.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;

public class MyBindTelMediator : Mediator
{
    public new const string NAME = "MyBindTelMediator";
    public const string MYBINDTEL_BACKBTN_CLICK = "mybindtel_backbtn_click";
    public const string MYBINDTEL_NEXTBTN_CLICK = "mybindtel_nextbtn_click";
    public const string CHANGETEL_DROPDOWN_TIPS = "changetel_dropdown_tips";
    #region [Constructor]	

    public MyBindTelMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent)
    {
    }
    #endregion
	#region [Public_Method]

	public override IList<string> ListNotificationInterests()
	{
	    List<string> result = new List<string>()
	    {
            MYBINDTEL_BACKBTN_CLICK,MYBINDTEL_NEXTBTN_CLICK,
	       CHANGETEL_DROPDOWN_TIPS

    };
	    return result;
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
		    case MYBINDTEL_BACKBTN_CLICK:
		        SendNotification(MyBindTelCommand.NAME, null, MYBINDTEL_BACKBTN_CLICK);
                break;
            case MYBINDTEL_NEXTBTN_CLICK:
                SendNotification(MyBindTelCommand.NAME, null, MYBINDTEL_NEXTBTN_CLICK);
                break;
            case CHANGETEL_DROPDOWN_TIPS:
                // Unlike the button events, this one passes the tip text on.
                SendNotification(MyBindTelCommand.NAME, notification.Body, CHANGETEL_DROPDOWN_TIPS);
                break;
        }
	}
    #endregion

    #region [Helper_Method]

    /// <summary>
    /// 获取View
    /// </summary>
    public MyBindTelPage view { get { return ViewComponent as MyBindTelPage; } }
	#endregion
	#region [Event_Handler]
	#endregion
}
