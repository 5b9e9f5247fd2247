/*
 * Handles the actions of the address book friend page. Each action arrives as this one command,
 * and the notification Type names the action. Tab filters and refreshes ask AddressBookFriendProxy
 * for a friend list, wrap it in AddressBookFriendVO and send DATA_CHANGE back, and the mediator
 * passes that to the page. Back, search and add-friend leave or open views through UI
 * notifications. The mediator, AppProxy and friend proxy are looked up lazily from the facade.
 */
using System.Collections.Generic;
using PureMVC.Patterns;

public class AddressBookFriendCommand : SimpleCommand
{
    public const string NAME = "AddressBookFriendCommand";

    private AddressBookFriendMediator _mediator;
    public AddressBookFriendMediator mediator
    {
        get
        {
            // The lookup repeats on every access until the facade returns a mediator; after that
            // the result is cached.
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(AddressBookFriendMediator.NAME) as AddressBookFriendMediator;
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

    private AddressBookFriendProxy _qifriendsproxy;
    private AddressBookFriendProxy qifriendsproxy
    {
        get
        {
            if (_qifriendsproxy == null)
            {
                _qifriendsproxy = Facade.RetrieveProxy(AddressBookFriendProxy.NAME) as AddressBookFriendProxy;
            }

            return _qifriendsproxy;
        }
    }

    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        // Nothing runs unless both the mediator and the AppProxy are registered; the friend proxy
        // itself is not checked here.
        if (mediator == null)
            return;
	    if (proxy == null)
		    return;
        // The switch uses Type, not Name, because the mediator sends every action under this
        // command's NAME with the action constant as the type.
        switch (notification.Type)
        {
            case AddressBookFriendMediator.BACK:
                SendNotification("ui_back_last_page");
                break;
            case AddressBookFriendMediator.SEARCH_CLICK: //搜索按钮点击
                SendNotification("ui_show_view", "AddressBookSearch", "LayerPopup");
                break;
            case AddressBookFriendMediator.ALL_CLICK:   //全部
               {
                    // For ALL the proxy returns its shared list itself rather than a filtered
                    // list.
                    List<QiFriend> far = qifriendsproxy.ScreenQiFriend(AddressBookFriendMediator.ALL_CLICK);
                    AddressBookFriendVO fifs = new AddressBookFriendVO(far);
                    SendNotification(AddressBookFriendMediator.DATA_CHANGE, fifs, AddressBookFriendMediator.NAME);
                }
                break;
            case AddressBookFriendMediator.QCHOME_CLICK:   //琦房
                {
                    List<QiFriend> fax = qifriendsproxy.ScreenQiFriend(AddressBookFriendMediator.QCHOME_CLICK);
                    AddressBookFriendVO fiq = new AddressBookFriendVO(fax);
                    SendNotification(AddressBookFriendMediator.DATA_CHANGE, fiq, AddressBookFriendMediator.NAME);
                }
                break;
            case AddressBookFriendMediator.QFRIEND_CLICK:   //琦友
                {
                    List<QiFriend> fap = qifriendsproxy.ScreenQiFriend(AddressBookFriendMediator.QFRIEND_CLICK);
                    AddressBookFriendVO fiq = new AddressBookFriendVO(fap);
                    SendNotification(AddressBookFriendMediator.DATA_CHANGE, fiq, AddressBookFriendMediator.NAME);
                }
                break;
            case AddressBookFriendMediator.PASSENGERFLOW_CLICK:   //琦商
                {
                    List<QiFriend> faf = qifriendsproxy.ScreenQiFriend(AddressBookFriendMediator.PASSENGERFLOW_CLICK);
                    AddressBookFriendVO fiq = new AddressBookFriendVO(faf);
                    SendNotification(AddressBookFriendMediator.DATA_CHANGE, fiq, AddressBookFriendMediator.NAME);
                }
                break;
            case AddressBookFriendMediator.ADDFRIEND_CLICK://添加好友点击
                {
                    // Body carries a friend's user id. The proxy maps it to an app id, and both
                    // are sent to the CheckApply view on the UI layer.
                    SendAddFriendVO saf = qifriendsproxy.GetSearchFriendData(notification.Body.ToString());
                    SendQRCodeResultVO sqc = new SendQRCodeResultVO(saf.userId,saf.appid);
                    SendNotification("ui_show_view_data", new UIViewVO("CheckApply","LayerUI", sqc));
                }
                break;
            case AddressBookFriendMediator.DATA_CHANGE: //刷新数据
                {
                    // Init re-initialises the shared list and reorders it into letter, number and
                    // other groups before it is shown.
                    List<QiFriend> far = qifriendsproxy.Init();
                    AddressBookFriendVO fifs = new AddressBookFriendVO(far);
                    SendNotification(AddressBookFriendMediator.DATA_CHANGE, fifs, AddressBookFriendMediator.NAME);
                }
                break;
        }
    }
}
