/*
 * Carries out the friend-settings page's actions, chosen by notification.Type, which
 * QFriendSetMediator sets to one of its click constants. The mediator and AppProxy are fetched
 * from the facade on first use and cached, and Execute returns early if either is missing. Every
 * branch reads the friend record in AppProxy.backqfriend. Depending on the type, it saves that
 * record's settings on back, opens the delete or remark popup with the data it needs, or sends the
 * record back to the page.
 */
using System;

using PureMVC.Interfaces;
public class QFriendSetCommand : PureMVC.Patterns.SimpleCommand
{
    public new const string NAME = "QFriendSetCommand";

    //视图的中介对象
    private QFriendSetMediator _mediator;

    //数据对象
    private AppProxy _proxy;


    public QFriendSetCommand() : base()
    {
    }

    public override void Execute(INotification notification)
    {
        //判断相关对象，OK则往下执行
        if (this.mediator == null)
        {
            return;
        }

        if (this.proxy == null)
        {
            return;
        }

        switch (notification.Type)
        {

            case QFriendSetMediator.BACK_CLICK:

                // The values come from backqfriend, which the page's toggles write into through
                // AppProxy.instance, so the request carries the switches as the user left them.
                SendQFriendSetVO vo = new SendQFriendSetVO();
                vo.buddyUserId = Convert.ToInt64(this.proxy.backqfriend.buddyUserId);
                vo.isCome =  this.proxy.backqfriend.isCome;
                vo.showMessage = this.proxy.backqfriend.showMessage;
                vo.buddyNode = this.proxy.backqfriend.buddyNode;
                this.proxy.Send_QifriendSet(vo);
               
                break;
            case QFriendSetMediator.DELETE_CLICK:
                //删除我的好友
                SendDeleteQFriendVO deletevo = new SendDeleteQFriendVO();
                deletevo.buddyUserId = Convert.ToInt64(this.proxy.backqfriend.buddyUserId);

                // Shows the DeleteFriend view on LayerPopup, then passes deletevo to
                // DeleteFriendCommand under the data-change type of that view's mediator.
                SendNotification("ui_show_view", "DeleteFriend", "LayerPopup");
                SendNotification("DeleteFriendCommand", deletevo, "DeleteFriendMediatordata_change");

                break;
            case QFriendSetMediator.REMARKS_CLICK:
                //设置备注 
                SendNotification("ui_show_view", "RemarkSet");
                // Only the current buddyNode string is passed to RemarkSetCommand. The remark view
                // gets no other field of the record.
                SendNotification("RemarkSetCommand", this.proxy.backqfriend.buddyNode, "RemarkSetMediatordata_change");
                break;
            case QFriendSetMediator.DATA_CHANGE:
                // Sends the record under the mediator's DATA_CHANGE name, which the mediator
                // handles by calling the page's SetData. The toggle clicks have no case here
                // because the mediator handles them itself.
                SendNotification(QFriendSetMediator.DATA_CHANGE, this.proxy.backqfriend, QFriendSetMediator.NAME);
                break;

        }
    }

    /// <summary>
    /// 视图Mediator对象
    /// </summary>
    public QFriendSetMediator mediator
    {
        get
        {
            // The lookup result is cached only when it is non-null, so a failed lookup is tried
            // again on the next access.
            if (this._mediator == null)
            {
                this._mediator = Facade.RetrieveMediator(QFriendSetMediator.NAME) as QFriendSetMediator;
            }
            return this._mediator;
        }
    }

    /// <summary>
    ///  数据Proxy对象
    /// </summary>
    public AppProxy proxy
    {
        get
        {
            if (this._proxy == null)
            {
                // Like mediator, a null result is not cached and is looked up again next time.
                this._proxy = (Facade.RetrieveProxy("AppProxy") as AppProxy);
            }
            return this._proxy;
        }
    }

}
