/*
 * Email-binding screen view: it finds its back and OK buttons by child path and reports each click
 * through QCMessageManager under the click names BindEmailMediator listens for.
 */
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;

public class BindEmailPage : UIViewBase {

	public new const string NAME = "BindEmail";

	public Button BackBtn;
	public Button OKBtn;

	public BindEmailPage()
	{

	}


	// Use this for initialization
	public void Awake () {

		// These paths must match the screen's hierarchy. Awake runs before Start, where the
		// listeners are attached.
		BackBtn = transform.Find ("Top/BackBtn").GetComponent<Button> ();
		OKBtn = transform.Find ("OKBtn").GetComponent<Button> ();
	}

	public void Start()
	{
		if (BackBtn != null) {
			BackBtn.onClick.AddListener (OnBackBtnClick);
		}
		if (OKBtn != null) {
			OKBtn.onClick.AddListener (OnOKBtnClick);
		}

	}

	void OnOKBtnClick()
	{
		QCMessageManager.instance.Dispatch (BindEmailMediator.BINDEMAIL_OKBTN_CLICK, null, string.Empty);
	}

	void OnBackBtnClick()
	{
		QCMessageManager.instance.Dispatch (BindEmailMediator.BINDEMAIL_BACKBTN_CLICK, null, string.Empty);
	}

	public override void Init ()
	{

	}
	
	public override void SetData (object data)
	{

	}

}
