/*
 * Phone-binding screen view. Awake finds the back, change-number and close buttons by child path,
 * and Start attaches click handlers to whichever buttons were found. Each handler dispatches its
 * click name through QCMessageManager for BindTelMediator to pick up.
 */
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;

public class BindTelPage : UIViewBase {

	public new const string NAME = "BindTel";

	public Button BackBtn;
	public Button ChangeTelBtn;
	public Button CloseBtn;

	public BindTelPage()
	{

	}


	// Use this for initialization
	public void Awake () {

		// Paths are relative to this object's transform and must match the screen's hierarchy;
		// Find returns null for a missing path.
		BackBtn = transform.Find ("Top/BackBtn").GetComponent<Button> ();
		ChangeTelBtn = transform.Find ("Center/ChangeTelBtn").GetComponent<Button> ();
		CloseBtn = transform.Find ("Top/CloseBtn").GetComponent<Button> ();
	}

	public void Start()
	{
		if (BackBtn != null) {
			BackBtn.onClick.AddListener (OnBackBtnClick);
		}
		if (ChangeTelBtn != null) {
			ChangeTelBtn.onClick.AddListener (OnChangeTelBtnClick);
		}
		if (CloseBtn != null) {
			CloseBtn.onClick.AddListener (OnCloseBtnClick);
		}

	}

	void OnCloseBtnClick()
	{
		QCMessageManager.instance.Dispatch (BindTelMediator.BINDTEL_CLOSEBTN_CLICK, null, string.Empty);
	}

	void OnChangeTelBtnClick()
	{
		QCMessageManager.instance.Dispatch (BindTelMediator.BINDTEL_CHANGETELBTN_CLICK, null, string.Empty);
	}

	void OnBackBtnClick()
	{
		QCMessageManager.instance.Dispatch (BindTelMediator.BINDTEL_BACKBTN_CLICK, null, string.Empty);
	}

	public override void Init ()
	{

	}
	
	public override void SetData (object data)
	{

	}

}
