/*
 * Shows the user agreement and forwards its back button click as a message-manager broadcast; the
 * page keeps no data.
 */
using PureMVC.Interfaces;
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

public class UserAgreementPage : UIViewBase
{
    public const string NAME = "UserAgreement";
    public Button BackBtn = null;

    public UserAgreementPage() : base()
    {

    }

    public void Awake()
    {
        this.useHistory = false;
        // The child GameObject/Back must exist and carry a Button, since the lookup result is used
        // without a null check.
        BackBtn = transform.Find("GameObject/Back").GetComponent<Button>();
        BackBtn.onClick.AddListener(OnBackClick);
    }

    private void OnBackClick()
    {
        QCMessageManager.instance.Dispatch("useragreement_onbackbtn_click");
    }
    public void Start()
    {
    }

    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }
}
