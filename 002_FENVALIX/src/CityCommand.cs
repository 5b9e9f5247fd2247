/*
 * Command for the City page. CityMediator forwards button clicks with the click name as the
 * notification type. Execute turns the close click into removing the City view by name and the
 * jump click into going back a page. It does nothing if CityMediator is not registered.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// FileName: CityCommand.cs
/// </summary>
public class CityCommand : SimpleCommand
{

    public new const string NAME = "CityCommand";
	//快捷链接
    private CityMediator _mediator;
    public CityMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(CityMediator.NAME) as CityMediator;
            }
            return _mediator;
        }
    }

    public override void Execute(INotification notification)
    {
        if (this.mediator == null) { return; }
        switch (notification.Type)
        {
            case CityMediator.CITY_ONCLOSEBTN_CLICK:
                SendNotification("ui_remove_view", CityPage.NAME);
                break;
            case CityMediator.CITY_ONJUMPBTN_CLICK:
                SendNotification("ui_back_last_page");
                break;
        }
    }


}
