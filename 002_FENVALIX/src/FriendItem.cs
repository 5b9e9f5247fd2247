/*
 * Shows one chosen receiver as a row. Init copies the User's picture, name and id into child
 * widgets and sets a tag from receiverAppId, while a button folds an input area open and shut. The
 * input field writes straight back into the same User object, so the row edits the caller's data
 * in place. Awake finds every child by a fixed path, so a changed prefab layout makes GetComponent
 * run on null and throw.
 */
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager.Resource;
public class FriendItem : MonoBehaviour
{
    public Image Avatar;
    public Text Name;
    public Text QCID;
    public Button OpenInput;
    public Image FriendTypeImage;
    public Text FriendTypeText;
    public GameObject ExpandContent;
    public InputField InputField;
    public bool IsOpenInput;

    User _data;
    /// <summary>
    /// 第一步：初始化
    /// </summary>
    void Awake()
    {
        Avatar = transform.Find("Avatar (1)/Avatar").GetComponent<Image>();
        Name = transform.Find("Name").GetComponent<Text>();
        QCID = transform.Find("QCID").GetComponent<Text>();
        OpenInput = transform.Find("OpenInput").GetComponent<Button>();
        FriendTypeImage = transform.Find("FriendTypeImage").GetComponent<Image>();
        FriendTypeText = transform.Find("FriendTypeImage/FriendTypeText").GetComponent<Text>();
        ExpandContent = transform.Find("ExpandContent").gameObject;
        // The InputField sits on the ExpandContent object itself, so hiding that object also hides
        // the field.
        InputField = transform.Find("ExpandContent").GetComponent<InputField>();
    }

    void Start()
    {
        OpenInput.onClick.AddListener(OnOpenInputClick);
        // Needs _data set by Init first; every edit replaces chatContent with the field's full
        // current text.
        InputField.onValueChanged.AddListener(text => _data.chatContent = text);
    }
    public void Init(User rData)
    {
        _data = rData;
        if (!string.IsNullOrEmpty(rData.PicUrl))
        {
            QCResourceManager.Instance.SetSprite(rData.PicUrl, Avatar);
        }
        Name.text = rData.UserName;
        QCID.text = rData.QCid;
        ExpandContent.gameObject.SetActive(false);
        InputField.text = string.Empty;
        if(rData.receiverAppId == 6)
        {
            FriendTypeText.text = "琦友";
            // Dividing the Color by 255 scales each channel to 0–1, for example 252/255 ≈ 0.99
            // red; ids other than 6, 7 and 9 leave the label and tint unchanged.
            FriendTypeImage.color = new Color(252f, 149f, 41f, 255f) / 255f;
        }
        else if(rData.receiverAppId == 7)
        {
            FriendTypeText.text = "琦商";
            FriendTypeImage.color = new Color(0f, 127f, 130f, 255f) / 255f;
        }
        else if(rData.receiverAppId == 9)
        {
            FriendTypeText.text = "琦房";
            FriendTypeImage.color = new Color(22f, 68f, 79f, 255f) / 255f;
        }
    }
    void OnOpenInputClick()
    {
        if (!IsOpenInput)
        {
            ExpandContent.gameObject.SetActive(true);
            IsOpenInput = true;
        }
        else
        {
            ExpandContent.gameObject.SetActive(false);
            IsOpenInput = false;
        }
    }
}
