/*
 * View for the friend-request page. Awake finds the input field, the counter label and two buttons
 * by fixed child paths, and Start attaches listeners to whichever were found. Each user action is
 * dispatched through QCMessageManager as one of CheckApplyMediator's event names. Every change to
 * the text updates a remaining-characters counter out of 50 and also sends the current text.
 */
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;

/// <summary>
/// FileName: CheckApplyPage.cs
/// </summary>
public class CheckApplyPage : UIViewBase
{
    public const string NAME = "CheckApply";

    private InputField InputField;

    private Text text;

    private Button Cancel;
    private Button Send;
    public CheckApplyPage() { }

    public void Awake()
    {
        // These paths must match the page's hierarchy; if a child is missing, Find returns null
        // and the GetComponent call throws.
        this.InputField = this.transform.Find("Center/Image/InputField").GetComponent<InputField>();
        this.text = this.transform.Find("Center/Image/Text").GetComponent<Text>();
        this.Cancel = this.transform.Find("Top/Cancel").GetComponent<Button>();
        this.Send = this.transform.Find("Top/Send").GetComponent<Button>();
    }

    public void Start()
    {
        if (this.InputField != null)
        {
            this.InputField.onValueChanged.AddListener(OnInput);
        }
        if (this.Cancel != null)
        {
            this.Cancel.onClick.AddListener(OnCancel);
        }
        if (this.Send != null)
        {
            this.Send.onClick.AddListener(OnSend);
        }
    }

    private void OnSend()
    {
        QCMessageManager.instance.Dispatch(CheckApplyMediator.CHECKAPPLY_SEND, null);
    }

    private void OnCancel()
    {
        QCMessageManager.instance.Dispatch(CheckApplyMediator.CHECKAPPLY_CANCEL, null);
    }

    private void OnInput(string arg0)
    {
        ReshNum(arg0);
        QCMessageManager.instance.Dispatch(CheckApplyMediator.CHECKAPPLY_INPUT, arg0);
    }

    private void ReshNum(string str)
    {
        // Shows the characters left out of 50; for example, 12 typed characters give "38/50".
        text.text = (50 - str.Length).ToString() + "/50";
    }

    public override void Init()
    {
        // Empties the field each time the page is entered, so every request starts blank.
        InputField.text = string.Empty;
    }

    public override void SetData(object data)
    {

    }
}
