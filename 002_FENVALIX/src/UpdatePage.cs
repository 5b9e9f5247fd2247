/*
 * Unity view whose one button, found at "Image/SetPassword", dispatches UpdateMediator.LOAD when
 * clicked. The lookup in Awake runs before the wiring in Start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;

public class UpdatePage : UIViewBase {
	public const string NAME = "Update";
	public Button Down_Btn;
	
	public void Awake() {
		Down_Btn = transform.Find ("Image/SetPassword").GetComponent<Button>();
	}

	public void Start () {
		if (Down_Btn != null) {
			Down_Btn.onClick.AddListener (()=>{Down_Click();});
		}
	}
	
	public override void Init () {
	}

	public override void SetData (System.Object data) {
	}

	public void Down_Click () {
		QCMessageManager.instance.Dispatch (UpdateMediator.LOAD, null);
	}
}
