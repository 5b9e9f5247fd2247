/*
 * Handles the commands for the 3D home view, choosing the action by notification type. The
 * mediator and proxy are looked up by name on first use and cached. Execute does nothing if either
 * lookup fails. One type creates the Player camera and loads either the user's house or a default
 * model. The other turns the Player camera controller on or off depending on the current UI page.
 */
using PureMVC.Interfaces;
using UnityEngine;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
/// <summary>
/// 处理3D展示界面的操作
/// </summary>
public class QCHomeModelCommand : SimpleCommand
{
    public new const string NAME = "QCHomeModelCommand";
    private QCHomeModelMediator _mediator;
    private AppProxy _proxy;
    /// <summary>
    /// `new` hides the base members of the same name. The lookup is repeated while the result is
    /// null, so a mediator registered later is still found.
    /// </summary>
    public new QCHomeModelMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator("QCHomeModelMediator") as QCHomeModelMediator;
            }
            return _mediator;
        }
    }
    public new AppProxy proxy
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
    public override void Execute(INotification notification)
    {
        if (mediator == null)
            return;
        if (proxy == null)
            return;
        switch (notification.Type)
        {
            case "QCHomeModel_LoadModel":
                HouseCameraManager.instance.CreateCamera("Player");
                 // When homeHouseId is set, the house is requested through the proxy. Otherwise
                 // the default model is loaded into the mediator's view.
                 if (proxy.getalluserinfoVO.homeHouseId != null)
                 {
                     proxy.HouseGet(proxy.getalluserinfoVO.homeHouseId);
                    DebugConsole.Log("LoadMyModel");
                }
                else
                {
                    HouseModelController.instance.LoadQiModel(mediator.view);
                    DebugConsole.Log("LoadQiModel");
                }
                break;
            case "QCHomeModel_cameraState":
                    // The camera controller is enabled only while the UI page is QCHomeUI. This
                    // needs the Player camera created by the LoadModel case.
                    UIMediator uiMediator = Facade.RetrieveMediator("UIManager") as UIMediator;
                    if (uiMediator.view.GetCurrentPageName() != "QCHomeUI")
                    {
                        HouseCameraManager.instance.cameraManager["Player"].GetComponent<HouseCameraController>().enabled = false;
                    }
                    else
                    {
                        HouseCameraManager.instance.cameraManager["Player"].GetComponent<HouseCameraController>().enabled = 
                        true;
                    }
                break;
        }
    }
}
