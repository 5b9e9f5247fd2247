/*
 * Gives the camera-rotate view a Back button that pauses the "Player" camera's tween and turns its
 * current world rotation into that camera's orbit state. Only while the model state is
 * QCHomeUICameraRotatePage does it then dispatch a state change, picked by the name of the page
 * held in pageName. Awake must find "Back" under the first child before Start adds the listener.
 */
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using DG.Tweening;
using RALNOZA.Core.Manager;

public class QCHomeUICameraRotatePage : QCHomeUIPage
{
    public new const string NAME = "QCHomeUICameraRotate";
    /// <summary>
    /// Must be assigned before Back is pressed in the matching state; its object name, with any
    /// "(Clone)" suffix removed, chooses the state to return to.
    /// </summary>
    public QCHomeUIPage pageName;
    public QCHomeUICameraRotatePage()
    {

    }
    public void Awake()
    {
        back = base.transform.GetChild(0).Find("Back").GetComponent<Button>();
    }
    public void Start()
    {
        back.onClick.AddListener(OnBackClick);
    }

    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }


    private void OnBackClick()
    {
        // Pausing the tween first keeps the rotation read next from moving afterwards.
        HouseCameraManager.instance.cameraManager["Player"].cameraTf.DOPause();
        // eulerAngles come back in the 0–360 range: a camera pitched down 20 and turned 90 gives
        // ang = (20, 90, 0).
        Vector3 ang = HouseCameraManager.instance.cameraManager["Player"].cameraTf.rotation.eulerAngles;
        HouseCameraManager.instance.cameraManager["Player"].player.rotation = Quaternion.Euler(ang); 
        // Zeroing the root and camera local rotations leaves the values written below as the only
        // source of the view.
        HouseCameraManager.instance.cameraManager["Player"].cameraRootTf.localRotation = Quaternion.Euler(0,0,0);
        HouseCameraManager.instance.cameraManager["Player"].cameraTf.transform.localRotation = Quaternion.Euler(0, 0, 0);
        // Yaw goes into originalRotate and pitch into eulerAngle: for (20, 90, 0) that is a 90
        // degree turn about Y and eulerAngle (20, 0, 0).
        HouseCameraManager.instance.cameraManager["Player"].originalRotate = Quaternion.Euler(0, ang.y, 0);
        HouseCameraManager.instance.cameraManager["Player"].eulerAngle = new Vector3(ang.x, 0, 0);
        HouseCameraManager.instance.cameraManager["Player"].targetEulerAngle = HouseCameraManager.instance.cameraManager["Player"].eulerAngle;
        // Rebuilds the root as yaw then pitch, the same view as before with any roll dropped.
        HouseCameraManager.instance.cameraManager["Player"].cameraRootTf.rotation = HouseCameraManager.instance.cameraManager["Player"].originalRotate * Quaternion.Euler(new Vector3(HouseCameraManager.instance.cameraManager["Player"].eulerAngle.x, HouseCameraManager.instance.cameraManager["Player"].eulerAngle.y, 0));
        // eulerAngle.y is 0 here, so the player keeps only the yaw, replacing the full rotation it
        // was given above.
        HouseCameraManager.instance.cameraManager["Player"].player.rotation = HouseCameraManager.instance.cameraManager["Player"].originalRotate * Quaternion.Euler(new Vector3(0, HouseCameraManager.instance.cameraManager["Player"].eulerAngle.y, 0));
        // The free-orbit parameters become the current camera parameters.
        HouseCameraManager.instance.cameraManager["Player"].HousecureentCameraParameter = HouseCameraManager.instance.cameraManager["Player"].HousefreeOrbitParameter;

        if (HouseModelController.instance.statid == StateID.QCHomeUICameraRotatePage)
        {
            // If no name below matches, this empty TransitionVO is the one dispatched.
            TransitionVO vo = new TransitionVO();
            if (pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIGarroTixPage")
            {
                vo = new TransitionVO
                {
                    PageName = this,
                    StateID = StateID.QCHomeUIGarroTixPage_Indoor
                };
            }
            if (pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIMyHomePage")
            {
                vo = new TransitionVO
                {
                    PageName = this,
                    StateID = StateID.QCHomeUIMyHomePage_Indoor
                };
            }
            // The controller page maps to its own state, with no _Indoor variant.
            if (pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIControllerPage")
            {
                vo = new TransitionVO
                {
                    PageName = this,
                    StateID = StateID.QCHomeUIControllerPage
                };
            }
            if (pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUILook4DPage")
            {
                vo = new TransitionVO
                {
                    PageName = this,
                    StateID = StateID.QCHomeUILook4DPage_Indoor
                };
            }
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", vo, "QCHouseTool_ChangeState");
        }
        
    }
}
