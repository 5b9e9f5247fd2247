/*
 * Drives the add-friend landing page. Awake looks up the child controls by path and hides the
 * large code panel; Start fills both id labels with the current user's uid and wires the remaining
 * buttons. Each click becomes a message dispatch named after an AddFriendMediator constant, so the
 * mediator decides what happens, not the page. While the page is enabled, it also forwards each
 * scan result from the SDK manager with the scanned text as the body. Init and SetData do nothing.
 */
using DG.Tweening;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;

public class AddFriendPage : UIViewBase {

    public new const string NAME = "AddFriend";
    private Button Back_Btn;
    private Button Search_Btn;
    private Button Sweep_Btn;
    private Button Wechat_Btn;
    private Button AddressBook_Btn;
    private Button Multple_Btn;
    private Text MyId;
    private Text QCID;
    private Button CodeSmall_Btn;
    private Button CodeBig_Btn;
    public RawImage imageSmall;
    public RawImage imageBig;
    public Texture2D encoded;
    public GameObject image;

    public AddFriendPage () {

    }

    public void Awake () {
        // A 256x256 texture, created in Awake and kept in a public field.
        encoded = new Texture2D (256, 256);
        imageSmall = transform.Find ("Over/MyID/Image").GetComponent<RawImage> ();
        imageBig = transform.Find ("Image/RawImage").GetComponent<RawImage> ();
        QCID = transform.Find ("Image/RawImage/Text/QCID").GetComponent<Text> ();
        image = transform.Find ("Image").gameObject;
        // The panel that holds the large image, its button and the QCID label starts hidden.
        image.SetActive (false);

        // The small and large code images act as buttons. These two are wired in Awake without
        // null checks; the rest are wired in Start with checks.
        CodeSmall_Btn = transform.Find ("Over/MyID/Image").GetComponent<Button> ();
        CodeSmall_Btn.onClick.AddListener (OnCodeSmallBtn);
        CodeBig_Btn = transform.Find ("Image/RawImage").GetComponent<Button> ();
        CodeBig_Btn.onClick.AddListener (OnCodeBigBtn);
        MyId = transform.Find ("Over/MyID/Text").GetComponent<Text> ();
        Multple_Btn = transform.Find ("Over/Title/More").GetComponent<Button> ();
        Back_Btn = transform.Find ("Over/Title/Back").GetComponent<Button> ();
        Search_Btn = transform.Find ("Over/Search").GetComponent<Button> ();
        Sweep_Btn = transform.Find ("CenterContect/Sweep").GetComponent<Button> ();
        Wechat_Btn = transform.Find ("CenterContect/Wechat").GetComponent<Button> ();
        AddressBook_Btn = transform.Find ("CenterContect/AddressBook").GetComponent<Button> ();
    }

    // Scan results are taken only while this page is shown.
    void OnEnable () {
        // Adding here and removing in OnDisable keeps one handler per enable cycle, so showing the
        // page again does not deliver each result twice.
        SDKManager.Instance.backScaningResult += OnScanintBtn;
    }

    void OnDisable () {
        SDKManager.Instance.backScaningResult -= OnScanintBtn;
    }

    public void Start () {
        // Reads the uid from the app proxy singleton, so that proxy must already hold the user
        // info when the page starts.
        MyId.text = AppProxy.instance.getalluserinfoVO.uid;
        QCID.text = AppProxy.instance.getalluserinfoVO.uid;
        // Start runs once per page instance, so each of these buttons gets a single listener for
        // the page's lifetime.
        if (Multple_Btn != null) {
            Multple_Btn.onClick.AddListener (() => { Multple_Click (); });
        }
        if (Back_Btn != null) {
            Back_Btn.onClick.AddListener (() => { Back_Click (); });
        }
        if (Search_Btn != null) {
            Search_Btn.onClick.AddListener (() => { Search_Click (); });
        }
        if (Sweep_Btn != null) {
            Sweep_Btn.onClick.AddListener (() => { Sweep_Click (); });
        }
        if (Wechat_Btn != null) {
            Wechat_Btn.onClick.AddListener (() => { Wechat_Click (); });
        }
        if (AddressBook_Btn != null) {
            AddressBook_Btn.onClick.AddListener (() => { AddressBook_Click (); });
        }

    }

    public override void Init () {

    }

    public override void SetData (dynamic data) {

    }
    private void OnScanintBtn (string result) {
        // The type is an empty string here, unlike the click handlers below, which pass the
        // mediator name.
        QCMessageManager.instance.Dispatch (AddFriendMediator.ADDFRIEND_SCANINTRESULT, result, string.Empty);
    }
    private void OnCodeBigBtn () {
        QCMessageManager.instance.Dispatch (AddFriendMediator.ADDFRIENDCODEBIGBTN, null, string.Empty);
    }
    private void OnCodeSmallBtn () {
        QCMessageManager.instance.Dispatch (AddFriendMediator.ADDFRIENDCODESMALLBTN, null, string.Empty);
    }
    private void Multple_Click () {
        QCMessageManager.instance.Dispatch (AddFriendMediator.MULTPLE, null, "" + AddFriendMediator.NAME);
    }
    private void Back_Click () {
        QCMessageManager.instance.Dispatch (AddFriendMediator.BACK, null, "" + AddFriendMediator.NAME);
    }
    private void Search_Click () {
        QCMessageManager.instance.Dispatch (AddFriendMediator.SEARCH, null, "" + AddFriendMediator.NAME);
    }
    private void Sweep_Click () {
        QCMessageManager.instance.Dispatch (AddFriendMediator.SWEEP, null, "" + AddFriendMediator.NAME);
    }
    private void Wechat_Click () {
        QCMessageManager.instance.Dispatch (AddFriendMediator.WECHAT, null, "" + AddFriendMediator.NAME);
    }
    private void AddressBook_Click () {
        QCMessageManager.instance.Dispatch (AddFriendMediator.SENDADDRESSBOOK, null, "" + AddFriendMediator.NAME);
    }
}
