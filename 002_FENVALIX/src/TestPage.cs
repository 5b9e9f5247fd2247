/*
 * Unity view with test buttons. Awake looks up the buttons, four of them by child index and the
 * rest by name, and Start attaches the click handlers. Every handler only dispatches an event
 * string, either one of TestMediator's constants or a literal equal to one, so the mediator
 * decides what each click does.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using RALNOZA.Core.Manager;

public class TestPage : UIViewBase {
	public const string NAME = "Test";
	private Button Test1_Btn;
	private Button Test2_Btn;
	private Button Test3_Btn;
	private Button Test4_Btn;
	private Button HouseTool_Btn;
	private Button Select;
	public Button MyPageBtn;
	public Button ChatBtn;
	public Button Btn;


	public void Awake() {
		Btn = transform.Find ("Btn").GetComponent<Button> ();
		useHistory = false;
		// Children 1 to 4 are taken by position, so these four buttons depend on the order of
		// children under this object; child 0 is not used here.
		Test1_Btn = transform.GetChild (1).GetComponent<Button> ();
		Test2_Btn = transform.GetChild (2).GetComponent<Button> ();
		Test3_Btn = transform.GetChild(3).GetComponent<Button> ();
		Test4_Btn = transform.GetChild(4).GetComponent<Button> ();
		HouseTool_Btn = transform.Find ("HouseTool").GetComponent<Button> ();
		MyPageBtn = transform.Find ("MyPageBtn").GetComponent<Button>();
		Select = transform.Find ("Select").GetComponent<Button> ();
		ChatBtn = transform.Find ("ChatBtn").GetComponent<Button> ();
	}

	public void Start () {
		Btn.onClick.AddListener(OnBtnClick);
		if (Test1_Btn != null) {
			Test1_Btn.onClick.AddListener (()=>{
				Test1Click ();
			});
		}
		if (Test2_Btn != null) {
			Test2_Btn.onClick.AddListener (()=>{
				Test2Click ();
			});
		}
		if (Test3_Btn != null) {
			Test3_Btn.onClick.AddListener (()=>{
				Test3Click ();
			});
		}


		if (Test4_Btn != null) {
			Test4_Btn.onClick.AddListener (()=>{
				Test4Click ();
			});
		}
		if (HouseTool_Btn != null) {
			HouseTool_Btn.onClick.AddListener (()=>{
				HouseToolClick ();
			});
		}	
		if (MyPageBtn != null) {
			MyPageBtn.onClick.AddListener (OnMyPageBtnClick);
		}
		Select.onClick.AddListener (OnSelect);
		if (ChatBtn != null) {
			ChatBtn.onClick.AddListener (ChatButtonClick);
		}
	}

	/// <summary>
	/// "text_btn_click" equals TestMediator.TEST_BTN_CLICK, which the mediator forwards to
	/// TestCommand.
	/// </summary>
	private void OnBtnClick() {
		QCMessageManager.instance.Dispatch ("text_btn_click", null);
	}

	private void ChatButtonClick() {
		QCMessageManager.instance.Dispatch ("test_chat_click", null);
	}

	private void OnSelect() {
		QCMessageManager.instance.Dispatch ("test_select_click", null);
	}

	private void OnMyPageBtnClick() {
		QCMessageManager.instance.Dispatch ("test_mypagebtn_click", null);
	}

	public override void Init () {
	}

	public override void SetData (System.Object data) {
	}

	/// <summary>
	/// Test1 to Test4 and HouseTool dispatch TestMediator's constants. The mediator acts on TEST1,
	/// TEST3 and TEST4 and takes no action for TEST2 and HOUSETOOL.
	/// </summary>
	void Test1Click () {
		QCMessageManager.instance.Dispatch (TestMediator.TEST1, null);
	}

	void Test2Click () {
		QCMessageManager.instance.Dispatch (TestMediator.TEST2, null);
	}

	void Test3Click () {
		QCMessageManager.instance.Dispatch (TestMediator.TEST3, null);
	}

	void Test4Click () {
		QCMessageManager.instance.Dispatch (TestMediator.TEST4, null);
	}

	void HouseToolClick () {
		QCMessageManager.instance.Dispatch (TestMediator.HOUSETOOL, null);
	}
}
