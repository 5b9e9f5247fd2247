/*
 * Takes an authorization reply, copies its auth code onto the shared AppProxy, and persists it
 * locally when it is non-empty.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
public class AnalysisGetAuthorizationCommand : SimpleCommand {

    public AnalysisGetAuthorizationCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        BackGetAuthorizationVO backDto=JsonHelper.DeSerialize<BackGetAuthorizationVO>(result.datas);
        if (backDto != null) {
            // The result code is not checked. Any successful parse overwrites the stored
            // authorization, even with a null or empty code.
            AppProxy.instance.authorization = backDto.authCode;
		}
		if (backDto == null || string.IsNullOrEmpty (backDto.authCode)) {
			
		}
		else {
			// Only a non-empty code is written under "qc_auth_code", so an empty reply never
			// replaces the saved one.
			PlayerPrefsManager.SetString ("qc_auth_code", backDto.authCode);
		}
       
    }
}
