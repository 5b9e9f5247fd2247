/*
 * Links the search page to AddressBookSearchCommand. Each notification name is NAME followed by a
 * suffix, for example "AddressBookSearchMediatorsearch_input", and the page dispatches these
 * names. CLEAR_CLICK and DATA_CHANGE act on the view here. Cancel, search input and add-friend are
 * sent on as the command's notification, with the original name as Type, which the command
 * switches on.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class AddressBookSearchMediator : Mediator
{
    public new const string NAME = "AddressBookSearchMediator";
    public const string CLEAR_CLICK = NAME + "clear_click";
    public const string CANCLE_CLICK = NAME + "cancle_click";
    public const string SEARCH_INPUT = NAME + "search_input";
    public const string DATA_CHANGE = NAME + "data_change";
    public const string ADDFRIEND_CLICK = NAME + "addfriend_click";

    public AddressBookSearchMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { CLEAR_CLICK, CANCLE_CLICK, SEARCH_INPUT, DATA_CHANGE, ADDFRIEND_CLICK };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case CLEAR_CLICK: view.ClearInput(); break;
            case CANCLE_CLICK: SendNotification(AddressBookSearchCommand.NAME, null, CANCLE_CLICK); break;
            case SEARCH_INPUT: SendNotification(AddressBookSearchCommand.NAME, notification.Body, SEARCH_INPUT); break;
            case ADDFRIEND_CLICK: SendNotification(AddressBookSearchCommand.NAME, notification.Body, ADDFRIEND_CLICK); break;
            case DATA_CHANGE: view.SetData(notification.Body); break;
        }
    }

    /// <summary>
    /// Null when the view component is not set or is not an AddressBookSearchPage.
    /// </summary>
    public AddressBookSearchPage view { get { return base.ViewComponent as AddressBookSearchPage; } }
}
