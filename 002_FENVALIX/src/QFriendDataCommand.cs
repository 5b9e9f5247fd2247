/*
 * Carries out QFriendData actions forwarded by QFriendDataMediator, switching on the notification
 * type. It looks up the mediator and both proxies through the facade on first use and caches them.
 * It does nothing unless both the mediator and AppProxy are registered. DATA_CHANGE stores the
 * friend record in QFriendDataProxy and passes it on to the mediator.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using UnityEngine;

public class QFriendDataCommand : SimpleCommand
{
    public new const string NAME = "QFriendDataCommand";

    QFriendDataMediator _mediator;
    public QFriendDataMediator mediator
    {
        get
        {
            // The result is cached after the first successful lookup; a failed lookup is tried
            // again on the next access.
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(QFriendDataMediator.NAME) as QFriendDataMediator;
            }
            return _mediator;
        }
    }

    AppProxy _proxy;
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

    QFriendDataProxy _selfproxy;
    public QFriendDataProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                _selfproxy = Facade.RetrieveProxy(QFriendDataProxy.NAME) as QFriendDataProxy;
            }
            return _selfproxy;
        }
    }

    public override void Execute(INotification notification)
    {
        if (mediator == null) return;
        if (proxy == null) return;

        switch (notification.Type)
        {
            case QFriendDataMediator.BACK_CLICK:
                SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                break;
            case QFriendDataMediator.QFRIENDSET_CLICK:
                SendNotification(UIMediator.UI_SHOW_VIEW, "QFriendSet");
                // The settings page is shown first, then sent the friend data held by AppProxy.
                SendNotification(QFriendSetCommand.NAME, proxy.backqfriend, QFriendSetMediator.DATA_CHANGE);
                break;
            case QFriendDataMediator.SENDMESSAGE_CLICK:
                // Needs an earlier DATA_CHANGE, because selfproxy.vo supplies the buddy id used to
                // find the friend.
                QiFriend qifriend = selfproxy.GetQiFriend(selfproxy.vo.buddyUid);
                SendNotification("WyImHandle", qifriend, "IM_OpenChatRoom");
                break;
            case QFriendDataMediator.DEMOMODE_CLICK:
                DebugConsole.Log("演示");
                break;
            case QFriendDataMediator.DATA_CHANGE:
                selfproxy.vo = notification.Body as BackQiFriendDataVO;
                // The mediator handles DATA_CHANGE by calling the page's SetData with this body.
                SendNotification(QFriendDataMediator.DATA_CHANGE, notification.Body, QFriendDataMediator.NAME);
                break;

        }
    }
}
