/*
 * Carries out the 4D message details page's behavior for each event forwarded by
 * QC4DMessageDetailsMediator, choosing the action by notification type. On view entry it asks
 * AppProxy for the message by the page's shareRecordId. The getById reply is stored on the page as
 * vo, and the send and look buttons act only once vo is set. The expand toggle keeps its state in
 * a static flag, so it lasts from one command run to the next.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Google.ProtocolBuffers;
using UnityEngine;
using RALNOZA.Core.Manager;

public class QC4DMessageDetailsCommand : SimpleCommand {
    public new const string NAME = "QC4DMessageDetailsCommand";
    private QC4DMessageDetailsMediator _mediator;
    private AppProxy _proxy;
    /// <summary>
    /// Static because PureMVC creates a new SimpleCommand for each execution, so an instance field
    /// would lose the toggle between clicks.
    /// </summary>
    private static bool isOpen;

    public QC4DMessageDetailsCommand() { }
    /// <summary>
    /// Looked up on first use and cached for the rest of this instance's life.
    /// </summary>
    public QC4DMessageDetailsMediator mediator {
        get {
            if (_mediator == null) {
                _mediator = Facade.RetrieveMediator(QC4DMessageDetailsMediator.NAME) as QC4DMessageDetailsMediator;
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

    /// <summary>
    /// Does nothing if either the mediator or the AppProxy is not registered.
    /// </summary>
    public override void Execute(INotification notification) {
        if (mediator == null) {
            return;
        }
        if (proxy == null) {
            return;
        }
        switch (notification.Type) {
            case QC4DMessageDetailsMediator.QC4DMESSAGEDETAILS_CLOSEBTN1_CLICK:
                SendNotification("ui_back_last_page");
                break;
            case QC4DMessageDetailsMediator.QC4DMESSAGEDETAILS_CLOSEBTN_CLICK:
                IsOpen();
                break;
            case QC4DMessageDetailsMediator.QC4DMESSAGEDETAILS_LOOK4DBTN_CLICK:
                // vo is set only by the getById reply, so before that reply arrives this button
                // does nothing.
                if (mediator.view.vo == null) {
                    break;
                }
                DebugConsole.Log(mediator.view.vo.records.houseId);
                //加载首页
                SendNotification("ui_show_view", "QCHomeUI", "LayerUI");
                //前往查看此房间
                TransitionVO transitionVO = new TransitionVO {
                    PageName = HouseModelController.instance.pageName,
                    StateID = StateID.QCHomeUILook4DPage,
                    Look4D = mediator.view.vo.records.houseId,
                    Mono = mediator.view
                };
                // Sent through QCMessageManager to the house tool with the houseId from the reply,
                // after the home UI has been requested.
                QCMessageManager.instance.Dispatch("QCHouseToolCommand", transitionVO, "QCHouseTool_ChangeState");
                break;
            case QC4DMessageDetailsMediator.QC4DMESSAGEDETAILS_QC4DMESSAGEBTN_CLICK:
                IsOpen();
                break;
            case QC4DMessageDetailsMediator.QC4DMESSAGEDETAILS_SEND4DBTN_CLICK:
                if (mediator.view.vo != null) {
                    // Type 1 shows a prompt instead of opening the share view. Any other type
                    // opens "Share4DMessage" with the collection data the page was entered with.
                    if (mediator.view.vo.records.type == 1) {
                        SendNotification("GlobalPromptMediator", "独享消息不能转发");
                    } else {
                        UIViewVO vo = new UIViewVO("Share4DMessage", "LayerUI", mediator.view.fourdcollectiondata);
                        SendNotification("ui_show_view_data", vo);
                    }
                }
                break;
            case "view_enter_event":  
                // fourdcollectiondata was set by the page's SetData just before this event was
                // forwarded. A null shareRecordId sends no request.
                if (mediator.view.fourdcollectiondata.shareRecordId != null) {
                    DebugConsole.Log(mediator.view.fourdcollectiondata.shareRecordId);
                    proxy.GET_4DMESSAGEDETAILS(mediator.view.fourdcollectiondata.shareRecordId);
                }
                break;
            case "net_successbuild/shareRecord/v1/msg/getById":
                if (notification.Body != null) {
                    mediator.view.vo = (Back4DMessageDetailsVO)notification.Body;
                    if (mediator.view.vo != null) {
                        DebugConsole.Log("接收到详情信息了" + mediator.view.vo.records.houseId);
                        // Type 0 leaves the send button as it is. Type 1 greys it out and disables
                        // it through isShow(false), and any other value restores it through
                        // isShow(true).
                        if (mediator.view.vo.records.type != 0) {
                            if(mediator.view.vo.records.type == 1) {
                                mediator.view.isShow(false);
                            } else {
                                mediator.view.isShow(true);
                            }
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Flips between two states: open shows the panel under Image and hides CloseBtn1, and closed
    /// does the reverse. Starting from false, the first call opens and the next closes.
    /// </summary>
    public void IsOpen() {
        if (isOpen) {
            mediator.view.Image.gameObject.SetActive(false);
            mediator.view.CloseBtn1.gameObject.SetActive(true);
            isOpen = false;
        } else {
            mediator.view.Image.gameObject.SetActive(true);
            mediator.view.CloseBtn1.gameObject.SetActive(false);
            isOpen = true;
        }
    }
}
