/*
 * Page behind QC4DMessageDetailsMediator. Awake finds its widgets by child path, and Start wires
 * each button to dispatch one of the "qc4dmessagedetails_..." messages the mediator listens for.
 * SetData keeps the FourDCollectionData the page is entered with and loads its cover. The command
 * calls isShow to turn forwarding on or off. The vo field is filled by the command from the
 * getById reply and is read by the look and send actions.
 */
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;

public class QC4DMessageDetailsPage : UIViewBase {
    public const string NAME = "QC4DMessageDetails";
    /// <summary>
    /// Null until the details reply arrives.
    /// </summary>
    public Back4DMessageDetailsVO vo;
    public Button QC4DMessageBtn;
    public Image Avatar;
    public Image Image;
    public Button CloseBtn;
    public Button Send4DBtn;
    public Button Look4DBtn;
    public Button CloseBtn1;
    public Text RemainText;
    public Text Send4DText;
    /// <summary>
    /// Set by SetData on entry; the command reads its shareRecordId to request the details.
    /// </summary>
    public FourDCollection.FourDCollectionData fourdcollectiondata;

    public QC4DMessageDetailsPage() { 
    }

    public void Awake() {
        Send4DText = transform.Find("Image/Send4DBtn/Text").GetComponent<Text>();
        RemainText = transform.Find("Image/Text").GetComponent<Text>();
        Avatar = transform.Find("Avatar").GetComponent<Image>();
        QC4DMessageBtn = transform.Find("QC4DBtn").GetComponent<Button>();
        CloseBtn1 = transform.Find("CloseBtn1").GetComponent<Button>();
        Image = transform.Find("Image").GetComponent<Image>();
        CloseBtn = transform.Find("Image/CloseBtn").GetComponent<Button>();
        Send4DBtn = transform.Find("Image/Send4DBtn").GetComponent<Button>();
        // The look button is the child named Find4DBtn, not Look4DBtn.
        Look4DBtn = transform.Find("Image/Find4DBtn").GetComponent<Button>();
    }
    // Use this for initialization
    public void Start() {
        QC4DMessageBtn.onClick.AddListener(OnQC4DBtnClick);
        CloseBtn1.onClick.AddListener(OnCloseBtn1Click);
        CloseBtn.onClick.AddListener(OnCloseBtnClick);
        Send4DBtn.onClick.AddListener(OnSend4DBtnClick);
        Look4DBtn.onClick.AddListener(OnLook4DBtnClick);
    }
    private void OnQC4DBtnClick() {
        QCMessageManager.instance.Dispatch("qc4dmessagedetails_qc4dmessagebtn_click", null);
    }
    private void OnCloseBtn1Click() {
        QCMessageManager.instance.Dispatch("qc4dmessagedetails_closebtn1_click", null);
    }
    private void OnCloseBtnClick() {
        QCMessageManager.instance.Dispatch("qc4dmessagedetails_closebtn_click", null);
    }
    private void OnSend4DBtnClick() {
        QCMessageManager.instance.Dispatch("qc4dmessagedetails_send4dbtn_click", null);
    }
    private void OnLook4DBtnClick() {
        QCMessageManager.instance.Dispatch("qc4dmessagedetails_look4dbtn_click", null);
    }
    /// <summary>
    /// With false, the text turns grey (120/255 on each channel, fully opaque), the RemainText
    /// notice shows and the send button can't be clicked. With true, the text is black, the notice
    /// is hidden and the button works again.
    /// </summary>
    public void isShow(bool flag) {
        if (!flag) {
            Send4DText.color = new Color(120.0f / 255, 120.0f / 255, 120.0f / 255, 255.0f / 255);
            RemainText.gameObject.SetActive(true);
            Send4DBtn.interactable = false;
        } else {
            Send4DText.color =  Color.black;
            RemainText.gameObject.SetActive(false);
            Send4DBtn.interactable = true;
        }
    }
    /// <summary>
    /// Resets the page to collapsed, with the panel under Image hidden and CloseBtn1 shown.
    /// </summary>
    public override void Init() {
        Image.gameObject.SetActive(false);
        CloseBtn1.gameObject.SetActive(true);
    }
    /// <summary>
    /// A null data passes the cast and only skips the cover. A non-null object of another type
    /// makes the cast throw.
    /// </summary>
    public override void SetData(object data) {
        fourdcollectiondata = (FourDCollection.FourDCollectionData)data;
        if(fourdcollectiondata != null) {
            if (!string.IsNullOrEmpty(fourdcollectiondata.coverUrl)) { 
                QCResourceManager.Instance.SetSprite(fourdcollectiondata.coverUrl, Avatar, true);
            }
        }
    }
}
