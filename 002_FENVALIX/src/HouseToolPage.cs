using System.Collections.Generic;
using RALNOZA.Core.Manager;
using FENVALIX.House;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 样板间工具条: the house tool bar over the model (camera modes, my home / Qi house, screenshot
/// sharing) and the live demo of the HeartbeatMonitor link, as presenter or as recipient. Clicks go
/// out as the HouseToolMediator names; HouseToolCommand calls back the members below.
/// </summary>
public class HouseToolPage : UIViewBase
{
    // 每一页的标识码
    public new const string NAME = "HouseTool";

    // 我的家按钮: child 1 is the avatar Image
    public GameObject Myhome;
    // 奇房按钮
    public GameObject Garrotix;
    // 分享演示按钮
    public Button SharingPresentation;
    // 分享演示面板: screenshot sharing, presentation and screenshot
    public Transform SharingPresentationPlane;
    // 开关住宅按钮
    public Button HouseButton2;
    public Sprite NullAvatar;

    /// <summary>
    /// True while HouseButton2 shows and the navigation bar is hidden, as the page is entered;
    /// HOUSETOOL_OnOff_CLICK flips it.
    /// </summary>
    public bool onoff = true;
    /// <summary>
    /// The demo pose text: on the recipient the one the presenter sent with the house, on the
    /// presenter the last one sent.
    /// </summary>
    public string temporaryPath;
    public List<string> JsonFolder;
    public CameraStatus cameraStatus;

    public Transform cameraTf
    {
        get { return HouseCameraManager.instance.cameraManager["Player"].cameraTf; }
    }

    public void Awake()
    {
        useHistory = false;
    }

    public void Start()
    {
        Transform group = transform.Find("Group");
        group.Find("Back").GetComponent<Button>().onClick.AddListener(() => QCMessageManager.instance.Dispatch(HouseToolMediator.HOUSETOOL_BACKTEST_CLICK));
        group.Find("Rotate").GetComponent<Button>().onClick.AddListener(() => QCMessageManager.instance.Dispatch(HouseToolMediator.HOUSETOOL_CAMERAROTATE_CLICK));
        group.Find("Indoor").GetComponent<Button>().onClick.AddListener(() => QCMessageManager.instance.Dispatch(HouseToolMediator.HOUSETOOL_CAMERAINDOOR_CLICK));
        group.Find("AerialView").GetComponent<Button>().onClick.AddListener(() => QCMessageManager.instance.Dispatch(HouseToolMediator.HOUSETOOL_CAMERAAERIALVIEW_CLICK));
        group.Find("OverLooking").GetComponent<Button>().onClick.AddListener(() => QCMessageManager.instance.Dispatch(HouseToolMediator.HOUSETOOL_CAMEROVERLOOKING_CLICK));
        group.Find("OnOff").GetComponent<Button>().onClick.AddListener(() => QCMessageManager.instance.Dispatch(HouseToolMediator.HOUSETOOL_OnOff_CLICK));
        SharingPresentation.onClick.AddListener(() => QCMessageManager.instance.Dispatch(HouseToolMediator.HOUSETOOL_SHARINGPRESENTATION_CLICK));
        HouseButton2.onClick.AddListener(() => QCMessageManager.instance.Dispatch(HouseToolMediator.HouseTool_QiOrMy_CLICK));
        Myhome.GetComponent<Button>().onClick.AddListener(() => QCMessageManager.instance.Dispatch(HouseToolMediator.HOUSETOOL_AddMyhome_CLICK));
        Garrotix.GetComponent<Button>().onClick.AddListener(() => QCMessageManager.instance.Dispatch(HouseToolMediator.HOUSETOOL_Garrotix_CLICK));
        // The body names the upload, as the QCHomeUI share ("ScreenshotImagel") and save
        // ("screenshot") uploads do.
        SharingPresentationPlane.Find("ScreenshotSharing").GetComponent<Button>().onClick.AddListener(() => QCMessageManager.instance.Dispatch(HouseToolMediator.HOUSETOOL_screenshotSharing_CLICK, "ScreenshotImagel"));
        SharingPresentationPlane.Find("Screenshot").GetComponent<Button>().onClick.AddListener(() => QCMessageManager.instance.Dispatch(HouseToolMediator.HOUSETOOL_screenshot_CLICK, "screenshot"));
        // The panel closes first, then the friend selection opens.
        SharingPresentationPlane.Find("Presentation").GetComponent<Button>().onClick.AddListener(() =>
        {
            QCMessageManager.instance.Dispatch(HouseToolMediator.HOUSETOOL_PRESENTATION_CLICK);
            QCMessageManager.instance.Dispatch(HouseToolMediator.HOUSETOOL_PRESENTATIONOK_CLICK);
        });
    }

    /// <summary>
    /// 演示者: while presenting, the camera pose goes to the recipient on 110 whenever it changes.
    /// </summary>
    void Update()
    {
        if (HeartbeatMonitorPage.heartbeatStatus == HeartbeatStatus.DemonstrationPresenter && HouseCameraManager.instance.cameraManager.ContainsKey("Player"))
        {
            HouseCameraController cam = HouseCameraManager.instance.cameraManager["Player"];
            string posdata = cam.housePosData(cam.player.position, cam.player.rotation, cam.cameraRootTf.rotation, cam.cameraTf.position, cam.cameraTf.rotation, cam.playerCamera.GetComponent<Camera>().projectionMatrix, cam.openText);
            if (posdata != temporaryPath)
            {
                MessageDTO.Builder message = MessageDTO.CreateBuilder();
                message.Authorization = AppProxy.instance.authorization;
                message.CmdType = 110;
                message.Data = posdata;
                message.Time = HouseManager.instance.SystemTime();
                message.BuddyUserId = HeartbeatMonitorPage.heartbeatVO.buddyUserId;
                HttpWebSocket.Instance.Send(message.Build());
                temporaryPath = posdata;
            }
        }
    }

    /// <summary>
    /// Loads the user's own house or the Qi house and sets the home buttons for it.
    /// </summary>
    public override void Init()
    {
        QCMessageManager.instance.Dispatch(HouseToolMediator.HouseTool_QiOrMy_CLICK);
    }

    /// <summary>
    /// Data is the presenter's QiFriend when the page is opened by accepting a live demo.
    /// </summary>
    public override void SetData(object data)
    {
        if (data is QiFriend)
        {
            ReceiveDemonstration();
        }
    }

    //漫游镜头
    public void OnCameraRotate()
    {
        TransitionVO vo = new TransitionVO
        {
            PageName = HouseModelController.instance.pageName,
            StateID = StateID.QCHomeUICameraRotatePage
        };
        HouseCameraManager.instance.cameraManager["Player"].OnCameraRotate(vo);
    }

    //室内镜头
    public void OnCameraIndoor()
    {
        HouseCameraManager.instance.cameraManager["Player"].OnGoToIndoor(false);
    }

    //鸟瞰
    public void OnCameraAerialView()
    {
        HouseCameraManager.instance.cameraManager["Player"].OnGoToAerialView(false);
    }

    //俯视
    public void OnCameraOverLooking()
    {
        HouseCameraManager.instance.cameraManager["Player"].OnGoToOverlooking();
    }

    //分享演示: opens or closes the panel
    public void OnSharingPresentation()
    {
        SharingPresentationPlane.gameObject.SetActive(!SharingPresentationPlane.gameObject.activeSelf);
    }

    public void SharingPresentationPlaneDown()
    {
        SharingPresentationPlane.gameObject.SetActive(false);
    }

    /// <summary>
    /// 演示: calls the friend. The link keeps the friend as its partner, so every later send goes
    /// to that friend.
    /// </summary>
    public void OnPresentation(QiFriend friend)
    {
        HeartbeatMonitorPage.heartbeatStatus = HeartbeatStatus.Dialing;
        HeartbeatMonitorPage.heartbeatVO = new HeartbeatVO { ret = true, buddyUserId = friend.buddyUserId, nickName = friend.nickName, avatar = friend.avatar };
        HttpWebSocket.Instance.Connect();
        RecvAct1();
    }

    /// <summary>
    /// 演示取消: the friend is busy or declined; the link closes and polling resumes.
    /// </summary>
    public void OnCencel()
    {
        CancelInvoke("RecvAct1");
        HttpWebSocket.Instance.CloseSocket();
        HeartbeatMonitorPage.heartbeatStatus = HeartbeatStatus.WaitNull;
        HeartBeat.instance.StartHeartBeat();
    }

    /// <summary>
    /// 演示确定: the friend agreed. Sends 112 with the house ("Garrotix" for the Qi house) and the
    /// current camera pose, joined by '+'.
    /// </summary>
    public void OnConfirm(string houseId)
    {
        CancelInvoke("RecvAct1");
        HouseCameraController cam = HouseCameraManager.instance.cameraManager["Player"];
        string posdata = cam.housePosData(cam.player.position, cam.player.rotation, cam.cameraRootTf.rotation, cam.cameraTf.position, cam.cameraTf.rotation, cam.playerCamera.GetComponent<Camera>().projectionMatrix, cam.openText);
        MessageDTO.Builder message = MessageDTO.CreateBuilder();
        message.Authorization = AppProxy.instance.authorization;
        message.CmdType = 112;
        message.Data = houseId + "+" + posdata;
        message.Time = HouseManager.instance.SystemTime();
        message.BuddyUserId = HeartbeatMonitorPage.heartbeatVO.buddyUserId;
        HttpWebSocket.Instance.Send(message.Build());
    }

    /// <summary>
    /// 截屏: uploads the Player camera's picture under the given name; the address comes back
    /// through OnGetUelOK.
    /// </summary>
    public void OnScreenshotSharing(string imgName)
    {
        Camera camera = HouseCameraManager.instance.cameraManager["Player"].playerCamera.GetComponent<Camera>();
        Rect rect = new Rect(0, 0, Screen.width, Screen.height);
        RenderTexture renderTexture = new RenderTexture((int)rect.width, (int)rect.height, 24);
        camera.targetTexture = renderTexture;
        camera.Render();
        RenderTexture.active = renderTexture;
        Texture2D texture = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        texture.ReadPixels(rect, 0, 0);
        texture.Apply();
        camera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(renderTexture);
        UploadManager.instance.Add(new UploadVO(EResourcesModuleNameType.ShareHouse, imgName, string.Empty, texture.EncodeToPNG()));
    }

    /// <summary>
    /// The screenshot is uploaded: saves it as a shared 4D view of the current camera pose and
    /// room.
    /// </summary>
    public void OnGetUelOK(string url)
    {
        // Everything up to and including the first "resource" is cut off.
        int n = url.IndexOf("resource");
        if (n != -1)
        {
            url = url.Substring(n + 8);
        }
        HouseCameraController cam = HouseCameraManager.instance.cameraManager["Player"];
        string extendData = cam.housePosData(cam.player.position, cam.player.rotation, cam.cameraRootTf.rotation, cam.cameraTf.position, cam.cameraTf.rotation, cam.playerCamera.GetComponent<Camera>().projectionMatrix, cam.openText);
        int roomType;
        var room = HouseHelper.GetRoomFromLocation(cam.transform.position.XZToVector2());
        switch (room != null ? room.GetView<RoomView>().roomModel.displayName : null)
        {
            case "卧室":
                roomType = 1;
                break;
            case "洗手间":
                roomType = 2;
                break;
            case "客餐厅":
                roomType = 3;
                break;
            case "客厅":
                roomType = 3;
                break;
            case "阳台":
                roomType = 4;
                break;
            case "厨房":
                roomType = 5;
                break;
            default:
                roomType = 99;
                break;
        }
        SendSave4DMessageVO vo = new SendSave4DMessageVO
        {
            homeHouseId = AppProxy.instance.getalluserinfoVO.homeHouseId,
            coverUrl = url,
            type = 1,
            title = AppProxy.instance.getalluserinfoVO.nickName + "的房子",
            extendData = extendData,
            roomType = roomType,
            status = 1
        };
        QCMessageManager.instance.Dispatch(HouseToolMediator.HouseTool_SaveScreenshotSharingData_Click, vo);
    }

    /// <summary>
    /// 接收收到连接: a friend's call came in while this page is open; polling stops.
    /// </summary>
    public void Receiveing()
    {
        HeartBeat.instance.StopHeartBeat();
        SharingPresentationPlaneDown();
    }

    /// <summary>
    /// 接收取消: the call was declined here; polling resumes.
    /// </summary>
    public void ReceiveCencel()
    {
        HeartbeatMonitorPage.heartbeatStatus = HeartbeatStatus.WaitNull;
        HeartBeat.instance.StartHeartBeat();
    }

    /// <summary>
    /// 接收演示: the call was accepted; the presenter's house and camera follow, so sharing is
    /// hidden while watching.
    /// </summary>
    public void ReceiveDemonstration()
    {
        HeartBeat.instance.StopHeartBeat();
        SharingPresentation.gameObject.SetActive(false);
        SharingPresentationPlane.gameObject.SetActive(false);
    }

    //发送一次心跳消息
    public void RecvAct1()
    {
        MessageDTO.Builder message = MessageDTO.CreateBuilder();
        message.Authorization = AppProxy.instance.authorization;
        message.CmdType = 1;
        message.Data = "111";
        message.Time = HouseManager.instance.SystemTime();
        message.BuddyUserId = HeartbeatMonitorPage.heartbeatVO.buddyUserId;
        HttpWebSocket.Instance.Send(message.Build());
    }

    //开启发送100毫秒一次心跳消息
    public void RecvAct100()
    {
        InvokeRepeating("RecvAct1", 0, 0.1f);
    }

    /// <summary>
    /// 演讲者取消演示: the recipient asked to disconnect (113). Answers 111 with this camera
    /// status, then the link closes and polling resumes.
    /// </summary>
    public void OnCancelPresenter()
    {
        MessageDTO.Builder message = MessageDTO.CreateBuilder();
        message.Authorization = AppProxy.instance.authorization;
        message.CmdType = 111;
        message.Data = cameraStatus.ToString();
        message.Time = HouseManager.instance.SystemTime();
        message.BuddyUserId = HeartbeatMonitorPage.heartbeatVO.buddyUserId;
        HttpWebSocket.Instance.Send(message.Build());
        HttpWebSocket.Instance.CloseSocket();
        HeartbeatMonitorPage.heartbeatStatus = HeartbeatStatus.WaitNull;
        QCMessageManager.instance.Dispatch("GlobalPromptMediator", "对方已终止观看");
        HeartBeat.instance.StartHeartBeat();
    }

    /// <summary>
    /// 接收者取消演示: the demo ended. The camera stops following, the link closes, the user's own
    /// house (or the Qi house) comes back and polling resumes.
    /// </summary>
    public void OnCancelRecipient(HeartbeatVO vo)
    {
        HouseCameraController cam = HouseCameraManager.instance.cameraManager["Player"];
        cam.Netdata = "null";
        cam.OnNetCameraKill();
        HeartbeatMonitorPage.camerstatusIndoor = vo.cameraStatus;
        HttpWebSocket.Instance.CloseSocket();
        HeartbeatMonitorPage.heartbeatStatus = HeartbeatStatus.WaitNull;
        QCMessageManager.instance.Dispatch(HouseToolMediator.HouseTool_QiOrMy_CLICK);
        HeartBeat.instance.StartHeartBeat();
    }

    /// <summary>
    /// 校正: applies the presenter's camera pose (the '_' joined text of housePosData).
    /// </summary>
    public void OnNetCameraData(string data)
    {
        HouseCameraController cam = HouseCameraManager.instance.cameraManager["Player"];
        cam.Netdata = data;
        cam.OnNetCameraData();
    }

    //加载奇房; netData is the presenter's camera pose when a demo shows the Qi house
    public void LoadqiHouse(string netData)
    {
        HouseModelController.instance.LoadQiModel(this, netData);
    }

    //加载下载的户型
    public void LoadHouse(List<string> jsons)
    {
        HouseModelController.instance.LoadMyModel(jsons, this);
    }
}
