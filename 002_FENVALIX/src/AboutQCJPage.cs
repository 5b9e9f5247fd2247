/*
 * Unity view for the AboutQCJ screen. Awake finds its back button by path, and Start attaches a
 * listener to it. The listener dispatches "about_backbtn_click", which AboutQCJMediator listens
 * for.
 */
using UnityEngine.Events;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using UnityEngine.UI;

public class AboutQCJPage : UIViewBase
{
    public new const string NAME = "AboutQCJ";

    public Button BackBtn;

    public void Awake()
    {
        // Throws if the "Top/BackBtn" child is missing, because Find returns null.
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
    }

    public void Start()
    {
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBankBtnClick);
        }
    }

    void OnBankBtnClick()
    {
        QCMessageManager.instance.Dispatch("about_backbtn_click", null, string.Empty);
    }



    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }
}
