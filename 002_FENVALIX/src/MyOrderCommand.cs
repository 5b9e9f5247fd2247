/// <summary>
/// 个人信息表中我的订单命令类
/// </summary>
public class MyOrderCommand : PureMVC.Patterns.SimpleCommand 
{
    /// <summary>
    /// 名称
    /// </summary>
    public new const string NAME = "MyOrderCommand";
    /// <summary>
    /// Cached mediator, filled on first use by the mediator property.
    /// </summary>
    private MyOrderMediator _mediator;

    public MyOrderMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                // The lookup key is the class name "MyOrderMediator". A failed lookup leaves the
                // field null, and the next access tries again.
                _mediator = Facade.RetrieveMediator(typeof(MyOrderMediator).Name) as MyOrderMediator;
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
                // The shared proxy is looked up by the literal name "AppProxy".
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }

            return _proxy;
        }
    }

    /// <summary>
    /// Branches on Type, because MyOrderMediator sends both events under the name "MyOrderCommand"
    /// with the event name as the type.
    /// </summary>
    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        // If either lookup fails, the notification is ignored.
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
            case MyOrderMediator.MYORDER_BACKBTN_CLICK:
                //返回
                SendNotification("ui_back_last_page");
                break;
            case MyOrderMediator.MYORDER_HOTELDOWNLOADBTN_CLICK:
                //4D户型丁菜点击
                break;
        }
    }
}
