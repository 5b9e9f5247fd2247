/*
 * Fills and lays out a page showing another user's QR-code friend card. Awake looks up every child
 * widget by path and wires the back and demonstration buttons to dispatch messages. SetData then
 * fills the nickname, app label, id, address and avatar from a BackQRCodeAddFriendVO, and
 * FreshView later refreshes just the id and address. Both SetData and FreshView depend on the
 * widgets that Awake caches.
 */
using UnityEngine;
using RALNOZA;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine.UI;
using DG.Tweening;
using FENVALIX;

public class QRCodeAddFriendPage : UIViewBase
{
    /// <summary>
    /// 用于注册ID使用
    /// </summary>
    public const string NAME = "QRCodeAddFriend";

    private Button Back;
    private Button Demonstration;
    public Image Avatar;
    public Text Nickname;
    public Text App;
    public Image AppImage;
    public Text Id;
    public Text Adress;

    private Transform NickPlane;
    /// <summary>
    /// Holds the Nick panel's sizeDelta as captured in Awake, so each SetData widens from the same
    /// base and repeated calls do not accumulate width.
    /// </summary>
    private Vector2 NickOriginalPos;
    private Image Addressicon;

    public void Awake()
    {
        useHistory = false;
        Avatar = this.transform.Find("Title/AvatarGroup/Avatar").GetComponent<Image>();
        Nickname = this.transform.Find("Title/Nick/NickName").GetComponent<Text>();
        App = this.transform.Find("Title/Nick/App").GetComponent<Text>();
        AppImage = this.transform.Find("Title/Nick/App/Image").GetComponent<Image>();
        Id = this.transform.Find("Title/ID").GetComponent<Text>();
        Adress = this.transform.Find("Content/Location/Address").GetComponent<Text>();

        Back = this.transform.Find("Title/Back").GetComponent<Button>();
        Back.onClick.AddListener(OnBackBtn);
        Demonstration = this.transform.Find("Down/Demonstration").GetComponent<Button>();
        Demonstration.onClick.AddListener(OnDemonstrationBtn);
        Addressicon = this.transform.Find("Content/Location/Image").GetComponent<Image>();
        NickPlane = this.transform.Find("Title/Nick");
        NickOriginalPos = NickPlane.GetComponent<RectTransform>().sizeDelta;
    }
    private void OnDemonstrationBtn()
    {
        QCMessageManager.instance.Dispatch("qrcodeaddfriend_demonstration", null, string.Empty);
    }

    private void OnBackBtn()
    {
        QCMessageManager.instance.Dispatch("qrcodeaddfriend_back", null, string.Empty);
    }

    public void Start()
    {

    }

    public override void Init()
    {
        DebugConsole.Log("进入Init页面");
    }
    public void FreshView(BackQRCodeAddFriendVO vo)
    {
        Id.text = vo.uid;
        Adress.text = vo.address;
    }
    public override void SetData(object data)
    {
        // data must be a BackQRCodeAddFriendVO; anything else makes vo null and the reads below
        // throw.
        var vo = data as BackQRCodeAddFriendVO;
        Nickname.text = vo.nickName;
        // Widens the panel to its base width plus the nickname's preferred width and keeps the
        // base height; for example, base (120, 40) and an 80-wide name give (200, 40).
        NickPlane.GetComponent<RectTransform>().sizeDelta = new Vector2(NickOriginalPos.x + Nickname.preferredWidth, NickOriginalPos.y);

        // Only appId 6, 7 and 9 select a text entry; any other id leaves the app label empty.
        string tex = string.Empty;
        if (vo.appId == 6)
        {
            tex = TextDataManager.Instance.GetText(30004);
        }
        if (vo.appId == 7)
        {
            tex = TextDataManager.Instance.GetText(30005);
        }
        if (vo.appId == 9)
        {
            tex = TextDataManager.Instance.GetText(30006);
        }

        App.text = tex;
        Id.text = vo.uid;
        // The address icon is shown only when there is an address text beside it.
        if (string.IsNullOrEmpty(vo.address) || vo.address == string.Empty)
        {
            Addressicon.gameObject.SetActive(false);
        }
        else
        {
            Addressicon.gameObject.SetActive(true);
        }
        Adress.text = vo.address;
        // The avatar sprite is replaced only when a non-empty avatar is given; otherwise the
        // previous image stays.
        if (!string.IsNullOrEmpty(vo.avatar))
        {
            QCResourceManager.Instance.SetSprite(vo.avatar, Avatar);
        }
    }
}
