/*
 * Unity view for the About screen. Awake finds its three buttons by child path, and Start then
 * adds a click listener to each button that was found. Each listener dispatches, through
 * QCMessageManager, the name string that AboutMediator lists as an interest, with a null body and
 * an empty type. Init and SetData are empty, so opening the page with data changes nothing.
 */
using UnityEngine.Events;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using UnityEngine.UI;

public class AboutPage : UIViewBase
{
    public new const string NAME = "About";

    public Button BackBtn;

    public Button PrivacyPolicyBtn;

    public Button AboutQCJBtn;

    /// <summary>
    /// Awake runs before Start, so the buttons are resolved before Start adds listeners. It
    /// overwrites any references assigned in the Inspector. If a path is missing, Find returns null
    /// and GetComponent throws.
    /// </summary>
    public void Awake()
    {
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        PrivacyPolicyBtn = transform.Find("Center/PrivacyPolicyBtn").GetComponent<Button>();
        AboutQCJBtn = transform.Find("Center/AboutQCJBtn").GetComponent<Button>();
    }

    /// <summary>
    /// The null checks skip only a child that exists but has no Button component. Start runs once
    /// per instance, so each listener is added once.
    /// </summary>
    public void Start()
    {
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtnClick);
        }

        if (PrivacyPolicyBtn != null)
        {
            PrivacyPolicyBtn.onClick.AddListener(OnPrivacyPolicyBtnClick);
        }

        if (AboutQCJBtn != null)
        {
            AboutQCJBtn.onClick.AddListener(OnAboutQCJBtnClick);
        }
    }

    void OnAboutQCJBtnClick()
    {
		// The name string must stay equal to AboutMediator.ABOUT_ABOUTQCJBTN_CLICK.
		QCMessageManager.instance.Dispatch("about_aboutqcjbtn_click", null, string.Empty);
    }

    void OnPrivacyPolicyBtnClick()
    {
        QCMessageManager.instance.Dispatch("about_privacypolicy_click", null, string.Empty);
    }

    void OnBackBtnClick()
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
