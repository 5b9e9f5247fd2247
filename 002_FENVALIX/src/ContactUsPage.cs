/*
 * Contact-us screen. Awake finds the back button and the image, Start wires the button, and a
 * click dispatches the name ContactUsMediator listens for. Init and SetData do nothing.
 */
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

public class ContactUsPage : UIViewBase {
    public const string NAME = "ContactUs";

    private Button BackBtn;
    private Image Image;

    public void Awake() {
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        Image = transform.Find("Center/Image").GetComponent<Image>();
    }

    // Use this for initialization
    public void Start() {
        BackBtn.onClick.AddListener(OnBackBtnClick);
    }

    void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch(ContactUsMediator.CONTACTUS_BACKBTN_CLICK);
    }

    public override void Init() {
    }

    public override void SetData(object data) {
    }
}
