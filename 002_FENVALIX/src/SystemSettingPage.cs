/*
 * Unity view for system settings whose back button dispatches the settings back event. Lookup
 * happens in Awake and listener wiring in Start, so the button is found before it is wired.
 */
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;

public class SystemSettingPage : UIViewBase {
	public const string NAME = "SystemSetting";
	
	public Button BackBtn;
	public Button LanguageBtn;
	public Button FontSizeBtn;
	public Button BgCanvasBtn;
	public Button ManagerFindBtn;
	public Button NewsTransferBtn;
	public Button StorageSpaceBtn;
	public Button Clear4DNewsBtn;
	
	public void Awake() {
		// Only BackBtn is looked up here; the other public buttons are neither assigned nor wired
		// in this class.
		BackBtn = transform.Find ("Top/BackBtn").GetComponent<Button> ();		
	}

	public void Start () {
		if (BackBtn != null) {
			BackBtn.onClick.AddListener (OnBackBtnClick);
		}
	}

	private void OnBackBtnClick() {
		QCMessageManager.instance.Dispatch ("systemsetting_backbtn_click", null);
	}

	public override void Init () {
	}

	public override void SetData (System.Object data) {
	}
}
