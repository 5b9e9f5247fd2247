/*
 * Handles the back, confirm and data-change types that RemarkSetMediator forwards for the remark
 * page. Back and confirm both return to the previous page; for a confirm, the mediator has already
 * stored the typed remark by then. A data change is re-sent as RemarkSetMediator.DATA_CHANGE,
 * which the mediator answers by putting the string into the view.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class RemarkSetCommand : SimpleCommand
{
    /// <summary>
    /// 用于注册ID使用
    /// </summary>
    public new const string NAME = "RemarkSetCommand";

    /// <summary>
    /// Each facade lookup is cached after its first success; Execute returns without action if the
    /// mediator or AppProxy is missing.
    /// </summary>
    private RemarkSetMediator _mediator;
    public RemarkSetMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator("RemarkSetMediator") as RemarkSetMediator;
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
    private RemarkSetProxy _selfproxy;
    public RemarkSetProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                _selfproxy = Facade.RetrieveProxy("RemarkSetProxy") as RemarkSetProxy;
            }
            return _selfproxy;
        }
    }

    #region Constructors

    public RemarkSetCommand()
    {
    }
    #endregion

    #region Public Methods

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
            case RemarkSetMediator.BACK_CLICK:
                SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                break;
            case RemarkSetMediator.ENTER_CLICK:
                SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                break;
            case RemarkSetMediator.DATA_CHANGE:
                // The body must be a string; anything else becomes null before reaching the view.
                SendNotification(RemarkSetMediator.DATA_CHANGE, notification.Body as string, RemarkSetMediator.NAME);
                break;
        }
    }
    #endregion
    #region Private Methods
    #endregion
    #region Event Handlers
    #endregion
}
