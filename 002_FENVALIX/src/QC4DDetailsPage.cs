/*
 * Page that shows a cover image and a set of buttons for a QFourD.QFourData. Awake looks up its
 * child widgets by hierarchy path. Start attaches click handlers that each dispatch a
 * "qc4ddetails_..." message with no payload through QCMessageManager. Init and SetData prepare the
 * display when the page is entered. Awake must run before Start, because Start subscribes to the
 * buttons Awake found.
 */
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;

public class QC4DDetailsPage : UIViewBase {
    public const string NAME = "QC4DDetails";
    public BackQC4DDetailsVO vo;
    public Button QC4DBtn;
    public Image Avatar;
    public Image Image;
    public Button CloseBtn;
    public Button Send2DBtn;
    public Button Send4DBtn;
    public Button Look4DBtn;
    public Button CloseBtn1;
    public QFourD.QFourData messageData;

    public QC4DDetailsPage() { }

    /// <summary>
    /// Each path is relative to this object; if a child is missing or renamed, Find returns null
    /// and the GetComponent call on it throws.
    /// </summary>
    public void Awake() {
        Avatar = transform.Find("Avatar").GetComponent<Image>();
        QC4DBtn = transform.Find("QC4DBtn").GetComponent<Button>();
        CloseBtn1 = transform.Find("CloseBtn1").GetComponent<Button>();
        Image = transform.Find("Image").GetComponent<Image>();
        CloseBtn = transform.Find("Image/CloseBtn").GetComponent<Button>();
        Send2DBtn = transform.Find("Image/Send2DBtn").GetComponent<Button>();
        Send4DBtn = transform.Find("Image/Send4DBtn").GetComponent<Button>();
        Look4DBtn = transform.Find("Image/Look4DBtn").GetComponent<Button>();
    }
    // Use this for initialization
    public void Start() {
        QC4DBtn.onClick.AddListener(OnQC4DBtnClick);
        CloseBtn1.onClick.AddListener(OnCloseBtn1Click);
        CloseBtn.onClick.AddListener(OnCloseBtnClick);
        Send2DBtn.onClick.AddListener(OnSend2DBtnClick);
        Send4DBtn.onClick.AddListener(OnSend4DBtnClick);
        Look4DBtn.onClick.AddListener(OnLook4DBtnClick);
    }
    private void OnCloseBtn1Click() {
        QCMessageManager.instance.Dispatch("qc4ddetails_closebtn1_click", null);
    }
    private void OnLook4DBtnClick() {
        QCMessageManager.instance.Dispatch("qc4ddetails_look4dbtn_click", null);
    }
    private void OnSend4DBtnClick() {
        QCMessageManager.instance.Dispatch("qc4ddetails_send4dbtn_click", null);
    }
    private void OnSend2DBtnClick() {
        QCMessageManager.instance.Dispatch("qc4ddetails_send2dbtn_click", null);
    }
    private void OnCloseBtnClick() {
        QCMessageManager.instance.Dispatch("qc4ddetails_closebtn_click", null);
    }
    private void OnQC4DBtnClick() {
        QCMessageManager.instance.Dispatch("qc4ddetails_qc4dbtn_click", null);
    }

    /// <summary>
    /// The page starts collapsed: the panel under "Image" (holding CloseBtn, Send2DBtn, Send4DBtn
    /// and Look4DBtn) is hidden and CloseBtn1 is shown.
    /// </summary>
    public override void Init() {
        Image.gameObject.SetActive(false);
        CloseBtn1.gameObject.SetActive(true);
    }
    /// <summary>
    /// data must be a non-null QFourD.QFourData, because the cast and the coverUrl read rely on it.
    /// An empty or null coverUrl leaves the Avatar sprite as it was.
    /// </summary>
    public override void SetData(object data) {
        messageData = (QFourD.QFourData)data;
        if (!string.IsNullOrEmpty(messageData.coverUrl)) {
            QCResourceManager.Instance.SetSprite(messageData.coverUrl, Avatar, true);
        }
    }
}
