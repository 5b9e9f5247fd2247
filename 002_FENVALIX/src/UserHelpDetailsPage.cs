/*
 * Displays one help question and its answer. Awake finds the back button and the title and content
 * texts, Start hooks the back button to a message-manager broadcast, and SetData fills both texts
 * from the text manager according to a question-number string.
 */
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;


public class UserHelpDetailsPage : UIViewBase
{
    public const string NAME = "UserHelpDetails";
    public Button BackBtn = null;
    public Text Title = null;
    public Text Content = null;

    public UserHelpDetailsPage() : base()
    {

    }

    public void Awake()
    {
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        // The title and content lookups are unchecked, so both child paths must exist with Text
        // components before SetData runs.
        Title = transform.Find("Center/question1/Text").GetComponent<Text>();
        Content = transform.Find("Center/Text").GetComponent<Text>();
    }
    public void Start()
    {
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtnClick);
        }
    }

    private void OnBackBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(UserHelpDetailsMediator.USERHELPDETAILS_BACKBTN_CLICK);
    }


    public override void Init()
    {
    }

    /// <summary>
    /// The data must be a string. Another type throws on the cast. An unmatched value leaves the
    /// texts unchanged.
    /// </summary>
    public override void SetData(object data)
    {
        // A null data casts to null and matches no case.
        switch ((string)data)
        {
            // Each number n from 1 to 5 maps to text id 79999 plus n for the title and 84999 plus
            // n for the content; for example "3" reads 80002 and 85002.
            case "1":
                Title.text = TextDataManager.Instance.GetText(80000);
                Content.text = TextDataManager.Instance.GetText(85000);
                break;
            case "2":
                Title.text = TextDataManager.Instance.GetText(80001);
                Content.text = TextDataManager.Instance.GetText(85001);
                break;

            case "3":
                Title.text = TextDataManager.Instance.GetText(80002);
                Content.text = TextDataManager.Instance.GetText(85002);
                break;
            case "4":
                Title.text = TextDataManager.Instance.GetText(80003);
                Content.text = TextDataManager.Instance.GetText(85003);
                break;
            case "5":
                Title.text = TextDataManager.Instance.GetText(80004);
                Content.text = TextDataManager.Instance.GetText(85004);
                break;
        }

    }
}
