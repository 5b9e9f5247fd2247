/*
 * Runs the message screen's actions, chosen by the notification type. Tab clicks reset the query
 * held by MainMessageProxy and send it through AppProxy, and page requests move it forward.
 * Delete, select and collect clicks turn a record or an id into a request or a view change.
 * Replies go back to "MainMessageMediator" and are matched against the query's Msgtype or the
 * stored CurrentId.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using MainMessage;
public class MainMessageCommand : SimpleCommand
{
    public new const string NAME = "MainMessageCommand";

    private MainMessageMediator _mediator;
    private AppProxy _proxy;
    private MainMessageProxy _selfproxy;

    public MainMessageCommand()
    {

    }

    public override void Execute(INotification notification)
    {
        // Nothing runs unless both lookups succeed.
        if (null == mediator)
        {
            return;
        }
        if (null == proxy)
        {
            return;
        }
        switch (notification.Type)
        {
            case "MainMessageMediatorqmerchant_click":
                // ReshTabData needs the query to exist already, which InitData or an earlier read
                // of vo ensures. Source tabs change appId and keep type, and reading vo then
                // recomputes Msgtype: home with type 1 gives 9 * 10 + 1 = 91.
                selfproxy.ReshTabData(notification.Type, null);
                proxy.Send_MainMessage(selfproxy.vo);
                break;
            case "MainMessageMediatorqhome_click":
                selfproxy.ReshTabData(notification.Type, null);
                proxy.Send_MainMessage(selfproxy.vo);
                break;
            case "MainMessageMediatorqfriend_click":
                selfproxy.ReshTabData(notification.Type, null);
                proxy.Send_MainMessage(selfproxy.vo);
                break;
            case "MainMessageMediatorfour_click":
                // Type tabs keep appId: appId 7 with the 2D tab gives Msgtype 72.
                selfproxy.ReshTabData(null, notification.Type);
                proxy.Send_MainMessage(selfproxy.vo);
                break;
            case "MainMessageMediatortwod_click":
                selfproxy.ReshTabData(null, notification.Type);
                proxy.Send_MainMessage(selfproxy.vo);
                break;
            case "MainMessageMediatorqfamily_click":
                SendNotification("ui_show_view", "QFamily");
                break;
            case "MainMessageMediatordelete_click":

                DebugConsole.Log(notification.Body.ToString());
                SendDeleteMessageVO vo = new SendDeleteMessageVO();
                vo.id = notification.Body.ToString();
                // Stored so that the success case below can forward this id.
                selfproxy.CurrentId = vo.id;
                proxy.Send_DeleteMessage(vo);
                break;

            case "MainMessageMediatordelete_datasuccees":
                SendNotification(notification.Type, selfproxy.CurrentId, "MainMessageMediator");
                break;

            case "MainMessageMediatorselect_click":
                MainMessageData datas = notification.Body as MainMessageData;
                FourDCollection.FourDCollectionData data = selfproxy.GetMessage(datas);
                SendNotification("ui_show_view_data", new UIViewVO("QC4DMessageDetails", "LayerUI", data));
                break;
            case "MainMessageMediatorcollect_click":
                SendCollectMessageVO body = new SendCollectMessageVO();
                MainMessageData datax = notification.Body as MainMessageData;
                body.shareRecordId = datax.id;
                body.type = datax.isStore; 
                // The collected list, once opened, hears the reply too and needs this id.
                SendNotification(FourDCollectionCommand.NAME, body.shareRecordId, "SetCurrentid");
                proxy.Send_CollectMessage(body);
                break;
            case "MainMessageMediatorupdatepage":
                // pageNO goes from 1 to 2, and the other query fields are unchanged.
                selfproxy.SetPageNo();
                proxy.Send_MainMessage(selfproxy.vo);
                DebugConsole.Log("翻页面");
                break;
           
            case "MainMessageMediatordatas_change":
               
                BackMainMessageVO message = notification.Body as BackMainMessageVO;
                // A reply for an earlier tab, such as "71" after a switch to 92, is dropped.
                if (message.MsgType.Equals(selfproxy.vo.Msgtype.ToString()))
                {
                    SendNotification(notification.Type, notification.Body, "MainMessageMediator");
                }
                break;
            case "MainMessageMediatorebable_init":
                // Resets the query to page 1, app 7 and type 1 before it notifies
                // "NagationCommand" with the message tab.
                selfproxy.InitData();
                ShowNagationVO vo1 = new ShowNagationVO(true, NagationTab.MessageTab);
                SendNotification("NagationCommand", vo1, "NagationMediatorchange_data");
                break;
        }
    }

    public MainMessageMediator mediator
    {
        get { return _mediator ?? (_mediator = Facade.RetrieveMediator("MainMessageMediator") as MainMessageMediator); }
    }

    public AppProxy proxy
    {
        get { return _proxy ?? (_proxy = Facade.RetrieveProxy("AppProxy") as AppProxy); }
    }

    public MainMessageProxy selfproxy
    {
        get { return _selfproxy ?? (_selfproxy = Facade.RetrieveProxy(MainMessageProxy.NAME) as MainMessageProxy); }
    }
}
