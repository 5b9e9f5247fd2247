/*
 * Gives the controller's rotate view the same Back behaviour as the camera-rotate page. The player
 * camera's tween is paused, its world rotation is split into yaw for originalRotate and pitch for
 * eulerAngle, the root and player are rebuilt from them, and the free-orbit parameters become
 * current. A state change is dispatched only while the model state is
 * QCHomeUIControllerCameraRotatePage.
 */
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using DG.Tweening;
using RALNOZA.Core.Manager;

public class QCHomeUIControllerCameraRotatePage : QCHomeUIPage
{
    public new const string NAME = "QCHomeUIControllerCameraRotate";
    /// <summary>
    /// Read only when Back is pressed in the matching state, so it must be assigned before then.
    /// </summary>
    public QCHomeUIPage pageName;
    public QCHomeUIControllerCameraRotatePage()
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
        HouseCameraManager.instance.cameraManager["Player"].cameraTf.DOPause();
        // Example: a camera pitched down 20 and turned 90 gives ang = (20, 90, 0), in the 0–360
        // range.
        Vector3 ang = HouseCameraManager.instance.cameraManager["Player"].cameraTf.rotation.eulerAngles;
        HouseCameraManager.instance.cameraManager["Player"].player.rotation = Quaternion.Euler(ang); 
        // The root's world rotation is zeroed here, then overwritten below with yaw times pitch.
        HouseCameraManager.instance.cameraManager["Player"].cameraRootTf.rotation = Quaternion.Euler(0,0,0);
        HouseCameraManager.instance.cameraManager["Player"].cameraTf.transform.localRotation = Quaternion.Euler(0, 0, 0);
        HouseCameraManager.instance.cameraManager["Player"].originalRotate = Quaternion.Euler(0, ang.y, 0);
        // Pitch only: for (20, 90, 0) eulerAngle becomes (20, 0, 0) while originalRotate holds the
        // 90 degree turn about Y.
        HouseCameraManager.instance.cameraManager["Player"].eulerAngle = new Vector3(ang.x, 0, 0);
        // The target is set to the same pitch, so both orbit fields start from the paused view.
        HouseCameraManager.instance.cameraManager["Player"].targetEulerAngle = HouseCameraManager.instance.cameraManager["Player"].eulerAngle;
        HouseCameraManager.instance.cameraManager["Player"].cameraRootTf.rotation = HouseCameraManager.instance.cameraManager["Player"].originalRotate * Quaternion.Euler(new Vector3(HouseCameraManager.instance.cameraManager["Player"].eulerAngle.x, HouseCameraManager.instance.cameraManager["Player"].eulerAngle.y, 0));
        // With eulerAngle.y at 0, the player ends up with yaw only, replacing the full rotation
        // set above.
        HouseCameraManager.instance.cameraManager["Player"].player.rotation = HouseCameraManager.instance.cameraManager["Player"].originalRotate * Quaternion.Euler(new Vector3(0, HouseCameraManager.instance.cameraManager["Player"].eulerAngle.y, 0));
        HouseCameraManager.instance.cameraManager["Player"].HousecureentCameraParameter = HouseCameraManager.instance.cameraManager["Player"].HousefreeOrbitParameter;

        if (HouseModelController.instance.statid == StateID.QCHomeUIControllerCameraRotatePage)
        {
            TransitionVO vo = new TransitionVO();
            // Each check strips Unity's "(Clone)" suffix so an instantiated page such as
            // "QCHomeUIMyHomePage(Clone)" matches; a later match would replace an earlier one.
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
            // Dispatches whichever TransitionVO survived the checks, an empty one if no name
            // matched.
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", vo, "QCHouseTool_ChangeState");
        }
        
    }
}
