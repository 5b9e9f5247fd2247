using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Page for the privacy policy, opened from About. Its back button only dispatches a message.
/// </summary>
public class PrivacyPolicyPage : UIViewBase
{
    public const string NAME = "PrivacyPolicy";
    public Button BackBtn = null;

    public void Awake()
    {
        BackBtn = transform.Find("GameObject/Back").GetComponent<Button>();
        BackBtn.onClick.AddListener(OnBackClick);
    }

    private void OnBackClick()
    {
        QCMessageManager.instance.Dispatch(PrivacyPolicyMediator.PRIVACYPOLICY_ONBACKBTN_CLICK);
    }

    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }
}
