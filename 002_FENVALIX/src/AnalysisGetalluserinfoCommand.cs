/*
 * Parses a successful full user info reply and keeps it on the AppProxy. It then dispatches a
 * message named after the request path to say the info is ready.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
public class AnalysisGetalluserinfoCommand : SimpleCommand {

    public AnalysisGetalluserinfoCommand():base(){

    }

    public override void Execute (INotification notification)
    {
      
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        if (result.code == 0)
        {
            GetAllUserInfoVO backDto=JsonHelper.DeSerialize<GetAllUserInfoVO>(result.datas); 
            // A null parse is logged, saying the user info was not obtained or its structure does
            // not match, and the command ends before the proxy is touched.
            if (backDto == null) { DebugConsole.Log("没有获取到用户信息 或者写的数据结构有问题"); return; }
            AppProxy mAppProxy=Facade.RetrieveProxy("AppProxy") as AppProxy;
            mAppProxy.getalluserinfoVO=backDto;
            // The dispatch comes after the proxy field is set, so listeners can read
            // getalluserinfoVO right away.
            QCMessageManager.instance.Dispatch("net_api_succeedbuild/user/v1/info/get", null);
            DebugConsole.Log("用户所有信息保存成功");
        }
    }
}
