/*
 * Carries out the 4D list actions, choosing each by the notification's type string. Tab, search,
 * clear-search and paging actions change the query in QFourDProxy and resend it through AppProxy.
 * Delete builds a delete request from the given id, and selecting an item opens the detail view.
 * Replies come back as data-change and delete-success types and are passed on to QFourDMediator,
 * while mediator and proxies are looked up from the facade on first use and cached.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using QFourD;

public class QFourDCommand
    :SimpleCommand
{

    public const string NAME = "QFourDCommand";

    private QFourDMediator _mediator;
    public QFourDMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = base.Facade.RetrieveMediator("QFourDMediator") as QFourDMediator;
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
                _proxy = base.Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }

    private QFourDProxy _selfproxy;
    public QFourDProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                _selfproxy = base.Facade.RetrieveProxy("QFourDProxy") as QFourDProxy;
            }
            return _selfproxy;
        }
    }

    /// <summary>
    /// Nothing runs unless both the mediator and AppProxy are registered.
    /// </summary>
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
            // Each tab action sets the tab in the proxy's query before resending it.
            case "QFourDMediatorall_click":
                selfproxy.ReshTabData(QFourDTab.All);
                proxy.Send_FourD(selfproxy.vo);
                break;
            case "QFourDMediatorsendout_clcik":
                selfproxy.ReshTabData(QFourDTab.SendOut);
                proxy.Send_FourD(selfproxy.vo);
                break;
            case "QFourDMediatorunsend_click":
                selfproxy.ReshTabData(QFourDTab.UnSend);
                proxy.Send_FourD(selfproxy.vo);
                break;
            case "QFourDMediatorback_click":
                SendNotification("ui_back_last_page");
                break;
            case "QFourDMediatordelete_click":
                // The body is turned into a string id for the delete request.
                SendDeleteQFourDVO delvo = selfproxy.SetCurrentid(notification.Body.ToString());
                proxy.Send_DeleteFourD(delvo);
                break;
            case "QFourDMediatorenable_init":
                selfproxy.InitData();
                break;
            case "QFourDMediatorsearch_click":
                // The body's text becomes the title filter and the query is sent again; clearing
                // the search sends it with an empty title.
                selfproxy.SetTitle(notification.Body.ToString());
                proxy.Send_FourD(selfproxy.vo);
                break;
            case "QFourDMediatorupdatepage":
                // Moves the query on by one page before sending it.
                selfproxy.SetPageNo();
                proxy.Send_FourD(selfproxy.vo);
                break;
            case "QFourDMediatorselectqc_click":
                QFourData qc = notification.Body as QFourData;
                SendNotification("ui_show_view_data", new UIViewVO("QC4DDetails", "LayerUI",qc));
                break;
            case "QFourDMediatorsearchdelete_click":
                selfproxy.SetTitle(string.Empty);
                proxy.Send_FourD(selfproxy.vo);
                break;
            // Tells the mediator which entry was removed by sending selfproxy.Currentid as the
            // body.
            case "QFourDMediatordelete_datasuccees":
                SendNotification("QFourDMediatordelete_datasuccees",selfproxy.Currentid,"QFourDMediator");
                break;
            case "QFourDMediatordata_change":
                // The reply is forwarded only when its MsgType equals the text of the proxy
                // query's MsgType. A reply for a different message type than the one now queried
                // is dropped.
                var data = notification.Body as BackQFourDVO;
                if(data.MsgType.Equals(selfproxy.vo.MsgType.ToString()))
                {
                    SendNotification("QFourDMediatordata_change",notification.Body, "QFourDMediator");
                }
                break;
        }
    }
}
