/*
 * Handles the house collection list reply. On code 0 with parsed data, the stored hotel list is
 * replaced with this reply's entries and HouseTypeCollectionCommand is notified with "LayerUI" as
 * the body. A null body, a nonzero code or a failed parse changes nothing.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisGethousecollectionlistCommand : SimpleCommand {

    public AnalysisGethousecollectionlistCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        if (result.code == 0)
        {
            BackHotelListVO backDto=JsonHelper.DeSerialize<BackHotelListVO>(result.datas); 
            if(backDto==null)
                return;
            DebugConsole.Log("开始解析了");
            HouseTypeCollectionProxy houseTypeCollectionProxy=(HouseTypeCollectionProxy)Facade.RetrieveProxy("HouseTypeCollectionProxy");
            // A totalCount of zero still passes, so an empty reply empties the stored list. A
            // negative count or a missing proxy leaves the list as it was and sends nothing.
            if (houseTypeCollectionProxy != null && backDto.totalCount >= 0)
            {
                // ClearHotelVO runs first, so SaveMoreHotelVo adds this reply's entries to an
                // empty store.
                houseTypeCollectionProxy.ClearHotelVO();
                houseTypeCollectionProxy.SaveMoreHotelVo(backDto);
                QCFacade.instance.SendNotification("HouseTypeCollectionCommand", "LayerUI", "net_api_succeedbuild/user/v1/store/house/list");
            }
        }
       
    }
}
