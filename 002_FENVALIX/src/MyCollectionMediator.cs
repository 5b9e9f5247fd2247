/*
 * Connects the collection page to MyCollectionCommand. It subscribes to the page's four button
 * messages. It re-sends each one under MyCollectionCommand.NAME with a null body and the original
 * name as the Type. No other notifications are handled, so the view property is the only link back
 * to the page.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class MyCollectionMediator : Mediator
{
    public new const string NAME = "MyCollectionMediator";
    /// <summary>
    /// Must match the page's dispatched string exactly, including its spelling, or back clicks are
    /// lost.
    /// </summary>
    public const string MYCOLLECTION_BACKBTN_CLICK = "mycolleciton_backbtn_click";
    public const string MYCOLLECTION_HOTELCOLLECTION_CLICK = "mycollection_hotelcollection_click";
    public const string MYCOLLECTION_EVMEDOR4D_CLICK = "mycollection_evmedor4d_click";
    public const string MYCOLLECTION_HOUSINGCOLLECTION_CLICK = "mycollection_housingcollection_click";

    #region [Constructor]	

    public MyCollectionMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent)
    {
    }
    #endregion
	#region [Public_Method]

	public override IList<string> ListNotificationInterests()
	{
	    // Exactly the four button messages; anything else never reaches HandleNotification.
	    List<string> result = new List<string>()
	    {
	        MYCOLLECTION_BACKBTN_CLICK,MYCOLLECTION_HOTELCOLLECTION_CLICK,
	        MYCOLLECTION_HOUSINGCOLLECTION_CLICK,MYCOLLECTION_EVMEDOR4D_CLICK

    };
	    return result;
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
		    case MYCOLLECTION_BACKBTN_CLICK:
		        SendNotification(MyCollectionCommand.NAME, null, MYCOLLECTION_BACKBTN_CLICK);
                break;
            case MYCOLLECTION_HOTELCOLLECTION_CLICK:
                SendNotification(MyCollectionCommand.NAME, null, MYCOLLECTION_HOTELCOLLECTION_CLICK);
                break;
            case MYCOLLECTION_HOUSINGCOLLECTION_CLICK:
                SendNotification(MyCollectionCommand.NAME, null, MYCOLLECTION_HOUSINGCOLLECTION_CLICK);
                break;
            case MYCOLLECTION_EVMEDOR4D_CLICK:
                SendNotification(MyCollectionCommand.NAME, null, MYCOLLECTION_EVMEDOR4D_CLICK);
                break;
        }
	}
    #endregion

    #region [Helper_Method]

    /// <summary>
    /// 获取View
    /// </summary>
    public MyCollectionPage view { get { return ViewComponent as MyCollectionPage; } }
	#endregion
	#region [Event_Handler]
	#endregion
}
