/*
 * Drives a page that shows a friend's name, id and avatar, with Cancel, Rotate and Back buttons.
 * Rotate moves into the controller's camera-rotate state, hides the touch controls, shows Back and
 * swaps in rotate_On. Back folds the paused camera's rotation into the orbit state and, in that
 * rotate state, returns to QCHomeUIControllerPage. Cancel leaves for the indoor home state,
 * carrying the friend held in qf. Awake's lookups depend on the child layout under the first
 * child.
 */
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using DG.Tweening;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;

public class QCHomeUIControllerPage : QCHomeUIPage
{
    public new const string NAME = "QCHomeUIController";
    public QCHomeUIPage pageName;

    public Sprite rotate_On;
    public Sprite rotate_Off;

    /// <summary>
    /// Supplies the qiFriend forwarded by Cancel, so it must be assigned before Cancel is pressed.
    /// </summary>
    public TransitionVO qf;

    public Image AvatarImage;//头像

    public QCHomeUIControllerPage()
    {

    }
    public void Awake()
    {
        back = base.transform.GetChild(0).Find("Back").GetComponent<Button>();
        useHistory = false;
        cancel = base.transform.GetChild(0).Find("Cancel").GetComponent<Button>();
        rotate = base.transform.GetChild(0).Find("Rotate").GetComponent<Button>();
        // The name and state texts sit three levels down the first child, and the player image two
        // levels down.
        friendName = base.transform.GetChild(0).GetChild(0).GetChild(0).Find("friendName").GetComponent<Text>();
        friendState = base.transform.GetChild(0).GetChild(0).GetChild(0).Find("friendState").GetComponent<Text>();
        friendImage = base.transform.GetChild(0).GetChild(0).Find("playerImage").GetComponent<Image>();
        touch = base.transform.GetChild(0).Find("TouchControlsCanvas").gameObject;

        // Avatar pictures go into this child of playerImage, not into friendImage itself.
        AvatarImage = friendImage.transform.Find("AvatarImage").GetComponent<Image>();

    }
    public void Start()
    {
        cancel.onClick.AddListener(OnCancelClick);
        rotate.onClick.AddListener(OnRotateClick);
        back.onClick.AddListener(OnBackClick);
    }

    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }

    void Update()
    {
    }

    private void OnBackClick()
    {
        // Pausing the tween before reading cameraTf keeps the saved angles matching what is on
        // screen.
        HouseCameraManager.instance.cameraManager["Player"].cameraTf.DOPause();
        DebugConsole.Log("cameraTf.rotation.y:" + HouseCameraManager.instance.cameraManager["Player"].cameraTf.rotation.y);
        DebugConsole.Log($"cameraTf.rotation:{HouseCameraManager.instance.cameraManager["Player"].cameraTf.rotation.eulerAngles}");
        Vector3 ang = HouseCameraManager.instance.cameraManager["Player"].cameraTf.rotation.eulerAngles;
        // The player briefly takes the camera's full rotation, which the yaw-only rotation below
        // then replaces.
        HouseCameraManager.instance.cameraManager["Player"].player.rotation = Quaternion.Euler(ang); 
        HouseCameraManager.instance.cameraManager["Player"].cameraRootTf.localRotation = Quaternion.Euler(0,0,0);
        HouseCameraManager.instance.cameraManager["Player"].cameraTf.transform.localRotation = Quaternion.Euler(0, 0, 0);
        // As on the rotate pages, yaw goes into originalRotate and pitch into eulerAngle, and the
        // root and player are rebuilt from them, so orbiting carries on from the paused view.
        HouseCameraManager.instance.cameraManager["Player"].originalRotate = Quaternion.Euler(0, ang.y, 0);
        HouseCameraManager.instance.cameraManager["Player"].eulerAngle = new Vector3(ang.x, 0, 0);
        DebugConsole.Log($"cameraTf.rotation:{ang}");
        HouseCameraManager.instance.cameraManager["Player"].targetEulerAngle = HouseCameraManager.instance.cameraManager["Player"].eulerAngle;
        HouseCameraManager.instance.cameraManager["Player"].cameraRootTf.rotation = HouseCameraManager.instance.cameraManager["Player"].originalRotate * Quaternion.Euler(new Vector3(HouseCameraManager.instance.cameraManager["Player"].eulerAngle.x, HouseCameraManager.instance.cameraManager["Player"].eulerAngle.y, 0));
        // Unlike the rotate pages, the current camera parameter set is left as it is.
        HouseCameraManager.instance.cameraManager["Player"].player.rotation = HouseCameraManager.instance.cameraManager["Player"].originalRotate * Quaternion.Euler(new Vector3(0, HouseCameraManager.instance.cameraManager["Player"].eulerAngle.y, 0));
        // Back switches to QCHomeUIControllerPage only while the controller rotate view is active.
        if (HouseModelController.instance.statid == StateID.QCHomeUIControllerCameraRotatePage)
        {
            TransitionVO vo = new TransitionVO();
            vo = new TransitionVO
            {
                PageName = this,
                StateID = StateID.QCHomeUIControllerPage
            };
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", vo, "QCHouseTool_ChangeState");
        }
        
    }
    private void OnCancelClick()
    {
        DebugConsole.Log("OnCancelClick");
        // Cancel always targets the indoor home state, passing the Connect marker and the friend
        // from qf.
        TransitionVO vo = new TransitionVO
        {
            Connect = "Connect",
            PageName = this,
            StateID = StateID.QCHomeUIMyHomePage_Indoor,
            qiFriend = qf.qiFriend 
        };
        QCMessageManager.instance.Dispatch("QCHouseToolCommand", vo, "QCHouseTool_ChangeState");
    }
    private void OnRotateClick()
    {
        // The guard skips both the dispatch and the UI changes when already rotating, so repeated
        // taps do nothing.
        if (HouseModelController.instance.statid != StateID.QCHomeUIControllerCameraRotatePage)
        {
            TransitionVO vo = new TransitionVO
            {
                PageName = this,
                StateID = StateID.QCHomeUIControllerCameraRotatePage
            };
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", vo, "QCHouseTool_ChangeState");
            // Touch controls are hidden and Back shown while rotating.
            touch.SetActive(false);
            back.gameObject.SetActive(true);
            rotate.GetComponent<Button>().image.sprite = rotate_On;
        }
        
    }
    public void SetFriendHeadImg(string headUrl)
    {
        // Loads the picture at headUrl through QCResourceManager into AvatarImage.
        TMonoSingleton<QCResourceManager>.Instance.SetSprite(headUrl, AvatarImage);
    }
    public void SetFriendName(string friend)
    {
        friendName.text = friend;
    }
    public void SetFriendId(string id)
    {
        // The id is written into the friendState text.
        friendState.text = id;
    }

}
