/*
 * Carries out the actions of the incoming demonstration request popup, selected by the
 * notification type that ReceivePanelMediator forwards. Accepting tells the view to answer and
 * animate out and marks the heartbeat status as demonstration recipient. It then either signals an
 * already open house tool page or opens that page with the request body and hides the bottom
 * navigation. Declining answers and, on the house tool page, signals it. The two OK types that the
 * view dispatches after its exit tween remove the popup, and only the decline path shows the
 * navigation again.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using FENVALIX;
using Google.ProtocolBuffers;
using RALNOZA.Core.Manager;
using UnityEngine.UI;

public class ReceivePanelCommand : SimpleCommand
{
    /// <summary>
    /// 用于注册ID使用
    /// </summary>
    public const string NAME = "ReceivePanelCommand";

    /// <summary>
    /// The mediator and proxy are fetched from the facade on first use and cached; Execute stops
    /// silently if either is not registered.
    /// </summary>
    private ReceivePanelMediator _mediator;
    public ReceivePanelMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator("ReceivePanelMediator") as ReceivePanelMediator;
            }
            return _mediator;
        }
    }

    private AppProxy _proxy;
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }

    public ReceivePanelCommand()
    {
    }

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
        // The UI manager mediator reports which page is current, which decides whether the house
        // tool page must be opened or only notified.
        UIMediator m = Facade.RetrieveMediator("UIManager") as UIMediator;
        switch (notification.Type)
        {
            case ReceivePanelMediator.Receive_Confirm_CLICK:
                mediator.view.Confirmlink();
                HeartbeatMonitorPage.heartbeatStatus = HeartbeatStatus.DemonstrationRecipient;
                if (m.view.GetCurrentPageName() == HouseToolPage.NAME)
                {
                    QCMessageManager.instance.Dispatch("HOUSETOOL_ReceiveDemonstration_CLICK", null, string.Empty);
                }

                if (m.view.GetCurrentPageName() != HouseToolPage.NAME)
                {
                    // Opens the house tool page with the notification body, which for a confirm is
                    // the requesting friend sent by the view.
                    SendNotification(UIMediator.UI_SHOW_VIEW_DATA, new UIViewVO(HouseToolPage.NAME, UIType.LAYER_UI, notification.Body));
                    #region natation
                    ShowNagationVO vo3 = new ShowNagationVO(false, NagationTab.MyHomeTab);
                    QCMessageManager.instance.Dispatch("NagationCommand", vo3, NagationMediator.CHANGE_DATA);
                    #endregion
                }
                break;
            case ReceivePanelMediator.Receive_Cencel_CLICK:
                mediator.view.Cencellink();
                if (m.view.GetCurrentPageName() == HouseToolPage.NAME)
                {
                    QCMessageManager.instance.Dispatch("HOUSETOOL_ReceiveCencel_CLICK", null, string.Empty);
                }
                break;
            case ReceivePanelMediator.Receive_CencelOKUI_CLICK:
                SendNotification(UIMediator.UI_REMOVE_VIEW, ReceivePanelPage.NAME, UIType.LAYER_POPUP);
                #region 显示下方NavationPanel
                ShowNagationVO vo4 = new ShowNagationVO(true, NagationTab.MyHomeTab);
                QCMessageManager.instance.Dispatch("NagationCommand", vo4, NagationMediator.CHANGE_DATA);
                #endregion
                break;
            case ReceivePanelMediator.Receive_CloseSocket_CLICK:
                mediator.view.CloseSocket();
                break;
            case ReceivePanelMediator.Receive_ConfirmOkUI_CLICK:
                // After an accept the navigation stays hidden, unlike the decline path above.
                SendNotification(UIMediator.UI_REMOVE_VIEW, ReceivePanelPage.NAME, UIType.LAYER_POPUP);
                break;

        }
    }

}
