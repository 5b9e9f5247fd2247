using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

/// <summary>
/// Routes the QC4D details page's events by notification Type, which the mediator sets to the
/// original notification name. Entering asks the server for the record (house id, camera data);
/// the reply comes back from AnalysisGet_qc4ddetailsCommand.
/// </summary>
public class QC4DDetailsCommand : SimpleCommand {
    public new const string NAME = "QC4DDetailsCommand";
    private QC4DDetailsMediator _mediator;
    private AppProxy _proxy;

    public QC4DDetailsCommand() { }
    public QC4DDetailsMediator mediator {
        get {
            if (_mediator == null) {
                _mediator = Facade.RetrieveMediator(QC4DDetailsMediator.NAME) as QC4DDetailsMediator;
            }
            return _mediator;
        }
    }
    public AppProxy proxy {
        get {
            if (_proxy == null) {
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }

    public override void Execute(INotification notification) {
        if (mediator == null) {
            return;
        }
        if (proxy == null) {
            return;
        }
        switch (notification.Type) {
            case QC4DDetailsMediator.QC4DDETAILS_CLOSEBTN1_CLICK:
                SendNotification("ui_back_last_page");
                break;
            // The inner close button and the item button both toggle the same panel.
            case QC4DDetailsMediator.QC4DDETAILS_CLOSEBTN_CLICK:
            case QC4DDetailsMediator.QC4DDETAILS_QC4DBTN_CLICK:
                IsOpen();
                break;
            case QC4DDetailsMediator.QC4DDETAILS_LOOK4DBTN_CLICK:
                // The house id comes with the details reply; before it arrives there is nothing to
                // look at.
                if (mediator.view.vo != null && mediator.view.vo.records != null) {
                    SendNotification("ui_show_view", "QCHomeUI", "LayerUI");
                    TransitionVO transitionVO = new TransitionVO {
                        PageName = HouseModelController.instance.pageName,
                        StateID = StateID.QCHomeUILook4DPage,
                        Look4D = mediator.view.vo.records.houseId,
                        Mono = mediator.view
                    };
                    QCMessageManager.instance.Dispatch("QCHouseToolCommand", transitionVO, "QCHouseTool_ChangeState");
                }
                break;
            case QC4DDetailsMediator.QC4DDETAILS_SEND4DBTN_CLICK:
                // The share screen takes the saved viewpoint as the body of its enter event.
                SendNotification("ui_show_view_data", new UIViewVO("ShareMessage", "LayerUI", mediator.view.messageData));
                break;
            case QC4DDetailsMediator.QC4DDETAILS_SEND2DBTN_CLICK:
                SendNotification("GlobalPromptMediator", "此功能暂未开放");
                break;
            case "view_enter_event":
                QFourD.QFourData data = notification.Body as QFourD.QFourData;
                if (data != null && data.id != null) {
                    proxy.GET_QC4DDETAILS(data.id);
                }
                break;
            case "net_successresource/user/v1/share/data/get":
                mediator.view.vo = notification.Body as BackQC4DDetailsVO;
                break;
        }
    }

    /// <summary>
    /// Flips the panel and the outer close button so exactly one of them is visible.
    /// </summary>
    public void IsOpen() {
        bool open = !mediator.view.Image.gameObject.activeSelf;
        mediator.view.Image.gameObject.SetActive(open);
        mediator.view.CloseBtn1.gameObject.SetActive(!open);
    }
}
