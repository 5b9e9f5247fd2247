/*
 * Carries out the family message actions that QFamilyMediator forwards, choosing the action from
 * the notification's type. Tab clicks record the chosen tab in QFamilyProxy and open the
 * MainMessage view with that state. The page action moves the paging request on and sends it
 * through AppProxy, and the init actions rebuild the proxy state. Mediator and proxies are looked
 * up from the facade on first use and then cached.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using QFamily;

public class QFamilyCommand
    :SimpleCommand
{

    public const string NAME = "QFamilyCommand";

    private QFamilyMediator _mediator;
    public QFamilyMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = base.Facade.RetrieveMediator("QFamilyMediator") as QFamilyMediator;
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

    private QFamilyProxy _selfproxy;
    public QFamilyProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                _selfproxy = base.Facade.RetrieveProxy("QFamilyProxy") as QFamilyProxy;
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
        // Switches on Type, not Name, because the mediator sends every action under the name
        // QFamilyCommand.NAME with the action constant as the type.
        switch (notification.Type)
        {
            // Each tab action passes only its own argument to ReshTabData, and the null one resets
            // the other tab to None. For example, QHOME_CLICK gives CurrentTab QHomeTab and
            // CurrentTypeTab None.
            case QFamilyMediator.QMERCHANT_CLICK:
                selfproxy.ReshTabData(QFamilyMediator.QMERCHANT_CLICK, null);
                DebugConsole.Log(selfproxy.vo.CurrentTab + "///" + selfproxy.vo.CurrentTypeTab);
                SendNotification("ui_show_view_data", new UIViewVO("MainMessage", "LayerUI", selfproxy.vo));
                break;
            case QFamilyMediator.QHOME_CLICK:
                selfproxy.ReshTabData(QFamilyMediator.QHOME_CLICK, null);
                SendNotification("ui_show_view_data", new UIViewVO("MainMessage", "LayerUI", selfproxy.vo));
                break;
            case QFamilyMediator.QFRIEND_CLICK:
                selfproxy.ReshTabData(QFamilyMediator.QFRIEND_CLICK, null);
                SendNotification("ui_show_view_data", new UIViewVO("MainMessage", "LayerUI", selfproxy.vo));
                break;
            case QFamilyMediator.FOURD_CLICK:
                selfproxy.ReshTabData(null, QFamilyMediator.FOURD_CLICK);
                SendNotification("ui_show_view_data", new UIViewVO("MainMessage", "LayerUI", selfproxy.vo));
                break;
            case QFamilyMediator.TWOD_CLICK:
                selfproxy.ReshTabData(null, QFamilyMediator.TWOD_CLICK);
                SendNotification("ui_show_view_data", new UIViewVO("MainMessage", "LayerUI", selfproxy.vo));
                break;
            // Moves familyvo to the next page before sending it, so familyvo must already exist
            // from an init action. With page 1 loaded, this requests page 2.
            case QFamilyMediator.UPDATEPAGE:
                selfproxy.SetPageNo();
                proxy.Send_FamilyMessage(selfproxy.familyvo);
                break;
            case QFamilyMediator.DATA_INIT:
                selfproxy.InitData();
                break;
            case QFamilyMediator.DATA_CHANGE:
                // Builds the paging state if no init has run yet. It then passes the body back to
                // the mediator under DATA_CHANGE, and the mediator hands it to the page.
                if(selfproxy.familyvo == null)
                {
                    selfproxy.InitData();
                }

                SendNotification(QFamilyMediator.DATA_CHANGE, notification.Body, QFamilyMediator.NAME);
                break;

            // Resets the paging state to page 1 and asks the navigation bar to show with the
            // message tab selected.
            case QFamilyMediator.ENABLE_INIT:
                selfproxy.InitData();
                ShowNagationVO navvo = new ShowNagationVO(true,NagationTab.MessageTab);
                SendNotification("NagationCommand",navvo,"NagationMediatorchange_data");
                break;
        }
    }
}
