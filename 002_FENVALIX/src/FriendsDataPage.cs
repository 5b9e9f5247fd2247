/*
 * Displays a friend's profile and turns its three buttons into named messages for the mediator,
 * while exposing the setters and objects the command uses to fill it.
 */
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;
public class FriendsDataPage : UIViewBase {

	//继续绑定的View名
	public new const string NAME = "FriendsData";


    /// <summary>
    /// These fields come from the serialized scene setup, and Awake uses the three buttons without
    /// null checks.
    /// </summary>
    [SerializeField]
    private Image userIcon;
    [SerializeField]
    private Text userNameText;
    [SerializeField]
    private Text userIdentityText;
    [SerializeField]
    private Text id;
    [SerializeField]
    private Text address;
    [SerializeField]
    private Button settingBtn;
    [SerializeField]
    private Button sendMessageBtn;
    [SerializeField]
    private Button backBtn;
    [SerializeField]
    private Image mapImage;
    

    //初始化引用，创建组件
    public void Awake()
	{
        settingBtn.onClick.AddListener(SettingClick);
        sendMessageBtn.onClick.AddListener(SendMessageClick);
        backBtn.onClick.AddListener(BackClick);
    }
    private void BackClick()
    {
        // The message names must equal the mediator's BACKBUTTON, SENDMESSAGE and SEETINGBUTTON
        // values.
        QCMessageManager.instance.Dispatch("BackButton");
    }
    private void SendMessageClick()
    {
        QCMessageManager.instance.Dispatch("SendMessage");
    }
    private void SettingClick()
    {
        QCMessageManager.instance.Dispatch("SeetingButton");
    }
    // Use this for initialization
    public void Start () {
	}

    public override void Init()
    {
        //界面的初始化
    }

    public override void SetData(object data)
    {
        //初始化数据
    }
    /// <summary>
    /// Returned as GameObjects so the mediator can show or hide them for each profile type.
    /// </summary>
    public GameObject GetSettingButton
    {
        get
        {
            return settingBtn.gameObject;
        }
    }
    public GameObject GetUserIdentityText
    {
        get
        {
            return userIdentityText.gameObject;
        }
    }
    /// <summary>
    /// Exposes the Image itself so the resource manager can assign the loaded sprite later.
    /// </summary>
    public Image ChangeUserIcon
    {
        get
        {
            return userIcon;
        }
    }
    public void ChangeUserName(string str)
    {
        userNameText.text = str;
    }
    public void ChangeUserIdentity(string str)
    {
        userIdentityText.text = str;
    }
    public void ChangeId(string str)
    {
        id.text = str;
    }
    public void ChangeUserAddress(string str)
    {
        // The map image appears only when there is an address; a null or empty value hides it and
        // becomes the text.
        if (string.IsNullOrEmpty(str))
        {
            mapImage.enabled = false;
        }
        else
        {
            mapImage.enabled = true;
        }
        address.text = str;
    }
}
