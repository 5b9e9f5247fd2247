/*
 * A UI page kept out of navigation history that, on every physics step, dispatches the
 * camera-state message with no body and an empty type.
 */
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

public class QCHomeModelPage : UIViewBase {
	public new const string NAME = "QCHomeModel";


	public QCHomeModelPage() {
		
	}
	public void Awake() {
		this.useHistory = false;
	}

	public void Start() {
		
	}

	public void FixedUpdate()
	{
		QCMessageManager.instance.Dispatch(QCHomeModelMediator.QCHomeModel_cameraState,null,string.Empty);
	}


	public override void Init() {
	}


	public override void SetData(object data) {

	}
}
