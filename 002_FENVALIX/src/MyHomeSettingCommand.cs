/// <summary>
/// 个人中心中服设置命令类
/// </summary>
public class MyHomeSettingCommand : PureMVC.Patterns.SimpleCommand
{
    /// <summary>
    /// 名称
    /// </summary>
    public new const string NAME = "MyHomeSettingCommand";

    /// <summary>
    /// Cached mediator, filled on first use by the mediator property.
    /// </summary>
    private MyHomeSettingMediator _mediator;

    public MyHomeSettingMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                // The lookup key is the class name "MyHomeSettingMediator". If nothing is found,
                // or the result is not a MyHomeSettingMediator, the field stays null and the next
                // access looks it up again.
                _mediator = Facade.RetrieveMediator(typeof(MyHomeSettingMediator).Name) as MyHomeSettingMediator;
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
                // The application-wide proxy is looked up by the literal name "AppProxy" and
                // cached the same way.
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }

            return _proxy;
        }
    }

    /// <summary>
    /// Branches on notification.Type, not Name, because MyHomeSettingMediator re-sends every event
    /// under the name "MyHomeSettingCommand" and puts the original event name in the type.
    /// </summary>
    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        // Both lookups must succeed; otherwise the notification is dropped silently.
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
            case MyHomeSettingMediator.MYHOMESETTING_BACKBTN_CLICK:
                //返回
                SendNotification("ui_back_last_page");
                break;
            case "view_enter_event":
                //页面初始化
                mediator.view.IsSettingMyHome(proxy.getalluserinfoVO.isSet,proxy.getalluserinfoVO);
                break;
            case MyHomeSettingMediator.MYHOMESETTING_FINDHOTEL_CLICK:
                //设置按钮点击
                break;
        }
    }
}
