/*
 * Parses the user's own 4D list reply and, on code 0, hands it to FourDCollectionCommand under the
 * "myFourList" type.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisGetmyfourdCommand : SimpleCommand {

    public AnalysisGetmyfourdCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;

		// Parsing happens before the code check, so a failed reply is parsed too and its result
		// dropped. A null parse on code 0 is still forwarded.
		BackGetMyFourdVO backDto = JsonHelper.DeSerialize<BackGetMyFourdVO>(result.datas);


		if (result.code == 0)
        {
			QCFacade.instance.SendNotification ("FourDCollectionCommand", backDto, "myFourList");
        }
    }
}
