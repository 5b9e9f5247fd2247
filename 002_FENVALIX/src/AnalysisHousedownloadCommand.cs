/*
 * Routes a successful house download reply to the screen that asked for it, which is picked by the
 * notification type. The parsed BackDownHouseVO goes as the body, and each target gets its own
 * type string. A null body ends early. Any nonzero code sends nothing.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisHousedownloadCommand : SimpleCommand {

    public AnalysisHousedownloadCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
		
		if (result.code == 0)
        {
			BackDownHouseVO backDto = JsonHelper.DeSerialize<BackDownHouseVO>(result.datas);
            // Types "info_Fourd" and "info_main" both go to CommunityInfoCommand, told apart only
            // by the type string. An unlisted type falls through with nothing sent. Matching is
            // exact and case-sensitive.
            switch (notification.Type)
            {
			case "info_Fourd":
				QCFacade.instance.SendNotification ("CommunityInfoCommand", backDto, "HouseDownSuccess_info_Fourd");
                    break;
			case "myplan":
				QCFacade.instance.SendNotification ("MyPlanCommand", backDto, "MyPlanMediatordownsuccess");
                    break;
			case "pay":
				QCFacade.instance.SendNotification ("PayOrderCommand", backDto, "HouseDownSuccess_pay");
                    break;
                case "info_main":
				QCFacade.instance.SendNotification ("CommunityInfoCommand", backDto, "HouseDownSuccess_info_main");
                    break;
                case "housedetails":
				QCFacade.instance.SendNotification ("HouseDetailsCommand", backDto, "housedetails");
                    break;
                case "HouseDownloadPop":
				QCFacade.instance.SendNotification ("HouseCollectionPOPCommand", backDto, "HouseDownloadPop");
                    break;

                    
            }
                    
        }
			
    }


}
