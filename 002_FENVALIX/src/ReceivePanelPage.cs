/*
 * Drives the popup that lets a user accept or decline a friend's demonstration request. Init
 * slides the panel in, starts a one-second dot animation and wires the buttons, and SetData stores
 * the requesting friend and shows it. A button click dispatches a message named for a
 * ReceivePanelMediator interest, and the command then calls Confirmlink or Cencellink. Those send
 * an agree or dis result over the web socket and slide the panel out, dispatching the matching OK
 * message when the tween ends so the command can remove the popup.
 */
using UnityEngine;
using RALNOZA;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine.UI;
using DG;
using DG.Tweening;
using FENVALIX.House;
using FENVALIX;
using Google.ProtocolBuffers;

public class ReceivePanelPage : UIViewBase
{
    /// <summary>
    /// 用于注册ID使用
    /// </summary>
    public const string NAME = "ReceivePanel";

    private Transform Receive;

    private Button Confirm;
    private Button Cencel;
    private Image friendImage;
    public Sprite NullAvatar;
    public Text friendName;
    public Text friendId;
    public Text speck;

    private QiFriend HVO;
    /// <summary>
    /// Two anchor children: index 0 is the on-screen slide target, and index 1 is the exit target
    /// that both answers use.
    /// </summary>
    private Transform[] RPpaths = new Transform[2];
    /// <summary>
    /// Starts at -1 so the first ReceiveLink tick lands on case 0.
    /// </summary>
    private int time_speck = -1;
    public void Awake()
    {
        useHistory = false;
        Receive = this.transform.GetChild(2);

        Confirm = Receive.GetChild(0).GetComponent<Button>();
        Cencel = Receive.GetChild(1).GetComponent<Button>();
        friendImage = Receive.GetChild(2).GetComponent<Image>();

        // These texts are found by name across the whole scene rather than under this page, so
        // they must be active and present when the popup wakes.
        friendName = UnityEngine.GameObject.Find("FriendName_RP").GetComponent<Text>();
        friendId = UnityEngine.GameObject.Find("FriendId_RP").GetComponent<Text>();

        speck = UnityEngine.GameObject.Find("..._RP").GetComponent<Text>();
        RPpaths[0] = this.transform.GetChild(0);
        RPpaths[1] = this.transform.GetChild(1);
    }
    public void Start()
    {
    }

    public override void Init()
    {
        Receive.DOMove(RPpaths[0].position, 0.5f).SetEase(Ease.OutQuart);
        InvokeRepeating("ReceiveLink", 1, 1f);

        Confirm.onClick.AddListener(OnConfirmlinkClick);
        Cencel.onClick.AddListener(OnCencellinkClick);

        ShowNagationVO vo = new ShowNagationVO(false, NagationTab.MyHomeTab);
        QCMessageManager.instance.Dispatch("NagationCommand", vo, NagationMediator.CHANGE_DATA);
    }

    public override void SetData(object data)
    {
        if (data != null)
        {
            print(data);
            // HVO must be set here before either button is pressed, since both answers read its
            // buddyUserId.
            HVO = (QiFriend)data;
            friendName.text = HVO.id;
            friendId.text = HVO.BeLongApp;
            if (HVO.avatar != null)
            {
                QCResourceManager.Instance.SetSprite(HVO.avatar, friendImage);
            }
            else
                friendImage.sprite = NullAvatar;
        }

    }

    private void ReceiveLink()
    {
        // Cycles the dot text through " ", ".", "..", "..." once per second; case 3 resets the
        // counter to -1 so the next tick is case 0 again.
        time_speck++;
        switch (time_speck)
        {
            case 0:
                speck.text = " ";
                break;
            case 1:
                speck.text = ".";
                break;
            case 2:
                speck.text = "..";
                break;
            case 3:
                speck.text = "...";
                time_speck = -1;
                break;
        }
    }

    private void OnConfirmlinkClick()
    {
        QCMessageManager.instance.Dispatch("Receive_Confirm_CLICK", HVO, string.Empty);
    }

    private void OnCencellinkClick()
    {
        QCMessageManager.instance.Dispatch("Receive_Cencel_CLICK", null, string.Empty);
    }

    public void Confirmlink()
    {
        // The result is sent immediately while the tween runs; the OK message follows only once
        // the 0.5 s exit slide completes.
        Receive.DOMove(RPpaths[1].position, 0.5f).SetEase(Ease.OutQuart).OnComplete(ConfirmOk);
        SendAgree();
    }

    private void ConfirmOk()
    {
        QCMessageManager.instance.Dispatch("Receive_ConfirmOkUI_CLICK", null, string.Empty);
    }


    public void Cencellink()
    {
        Receive.DOMove(RPpaths[1].position, 0.5f).SetEase(Ease.OutQuart).OnComplete(CenceOk);
        SendDis();
    }

    private void CenceOk()
    {
        QCMessageManager.instance.Dispatch("Receive_CencelOKUI_CLICK", null, string.Empty);
    }
    public void CloseSocket()
    {
        print(HeartbeatMonitorPage.heartbeatStatus);
        HttpWebSocket.Instance.CloseSocket();
        HeartbeatMonitorPage.heartbeatStatus = HeartbeatStatus.WaitNull;
    }

    private void SendDis()
    {
        print(HVO.buddyUserId);
        // Builds a demonstration-result message for the requesting friend with the current
        // authorization and system time; its data is "dis" here and "agree" in SendAgree, the only
        // difference between the two methods.
        var msg = MessageDTO.CreateBuilder();
        msg.Authorization = AppProxy.instance.authorization;
        msg.CmdType = (uint)MessageCmdType.TYPE_DEMONSTRATION_RESULT;
        msg.Data = "dis";
        msg.Time = HouseManager.instance.SystemTime();
        msg.BuddyUserId = HVO.buddyUserId;
        MessageDTO message = msg.Build();
        HttpWebSocket.Instance.Send(message);
    }
    private void SendAgree()
    {
        print(HVO.buddyUserId);
        var msg = MessageDTO.CreateBuilder();
        msg.Authorization = AppProxy.instance.authorization;
        msg.CmdType = (uint)MessageCmdType.TYPE_DEMONSTRATION_RESULT;
        msg.Data = "agree";
        msg.Time = HouseManager.instance.SystemTime();
        msg.BuddyUserId = HVO.buddyUserId;
        MessageDTO message = msg.Build();
        HttpWebSocket.Instance.Send(message);
    }
}
