/*
 * Parses a pre-download house reply and, on code 0, forwards it to the screen named by the
 * notification type. Main and FourD go to CommunityInfoCommand, House goes to
 * HouseCollectionPOPCommand, and HouseDetails and SettingMyHome go to HouseDetailsCommand.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisPrehousedownloadCommand : SimpleCommand {

    public AnalysisPrehousedownloadCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        BackPreHouseVO backDto=JsonHelper.DeSerialize<BackPreHouseVO>(result.datas);
        if (result.code == 0)
        {
            // The checks are independent ifs on exact strings, so at most one of them matches. Any
            // other type sends nothing. The parse runs before the code check, so a failed reply is
            // parsed but dropped.
            if (notification.Type == "Main")
            {
				QCFacade.instance.SendNotification ("CommunityInfoCommand", backDto, "PreHouse_Main");
            }
            if (notification.Type == "House")
            {
				QCFacade.instance.SendNotification ("HouseCollectionPOPCommand", backDto, "net_api_succeedbuild/house/v1/order/build");
			}
			if (notification.Type == "FourD") {
				QCFacade.instance.SendNotification ("CommunityInfoCommand", backDto, "PreHouse_FourD");
			}
            if (notification.Type == "HouseDetails")
            {
				QCFacade.instance.SendNotification ("HouseDetailsCommand", backDto, "HouseDetails");
            }
			if (notification.Type == "SettingMyHome") {
				QCFacade.instance.SendNotification ("HouseDetailsCommand", backDto, "SettingMyHome");
			}
        }
    }


}
