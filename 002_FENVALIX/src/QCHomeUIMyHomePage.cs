/*
 * Drives the my-home roaming toolbar. Awake finds buttons under the first child by name, and Start
 * wires their click handlers, creates the more-menu widget and makes sure the main camera carries
 * a QCMeasurementTape. View buttons request a state change by dispatching
 * "QCHouseTool_ChangeState" to "QCHouseToolCommand", and most then dispatch a mediator
 * notification carrying an OldUIRecordVO with the pressed button and its current sprite. The scale
 * button enters a measuring mode tracked by ScaleQes, in which the back button leaves measuring
 * instead of navigating. The more button is shown only while HouseModelController reports roaming
 * in my home.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RALNOZA.Core.Manager;
using FENVALIX.Common.Measurement;



/// <summary>
/// Ö÷˝çĂćµÄÉĎ˛ý˝çĂć
/// </summary>
public class QCHomeUIMyHomePage : QCHomeUIPage {

	public new const string NAME = "QCHomeUIMyHome";

    /// <summary>
    /// ÎÒµÄĽŇ¸ü¶ŕ˛Ëµ¥p0p1p2
    /// </summary>
    private QCMyHomeMoreWidget mMyMoreWidget;

    /// <summary>
    /// Inspector-assigned sprite that Awake stores as the initial oldSpriteRecord, paired with
    /// indoor as the initial olUIRecord.
    /// </summary>
    public Sprite oldSprite;

	public Button compass;

    public Button garroTix;
    public Button VRBtn;

    public Button ScaleBtn;
    /// <summary>
    /// True between ScaleBtnClick and CloseScale. OnBackClick reads it to choose between leaving
    /// measurement and navigating back.
    /// </summary>
    bool ScaleQes = false;
    public Button BackBtn;

    // ÎÒµÄĽŇ¸ü¶ŕ°´ĹĄ
    private Button moreBtn;

    private Image moreBtnCloseImg;
    private Image moreBtnOpenImg;

    public void Awake()
    {
        useHistory = false;

        // Transform.Find returns null for a missing child name, so a renamed child in the prefab
        // makes the GetComponent call that follows throw.
        back = this.transform.GetChild(0).Find("Back").GetComponent<Button>();
        rotate = this.transform.GetChild(0).Find("Rotate").GetComponent<Button>();
        indoor = this.transform.GetChild(0).Find("Indoor").GetComponent<Button>();
        aerialView = this.transform.GetChild(0).Find("AerialView").GetComponent<Button>();
        overLooking = this.transform.GetChild(0).Find("OverLooking").GetComponent<Button>();
        sharingDemo = this.transform.GetChild(0).Find("SharingPresentation").GetComponent<Button>();
        touch = this.transform.GetChild(0).Find("TouchControlsCanvas").gameObject;

		compass = this.transform.GetChild (0).Find ("compass").GetComponent<Button> ();

        garroTix = this.transform.GetChild(0).Find("Garrotix").GetComponent<Button>();

        ScaleBtn = this.transform.GetChild(0).Find("ScaleBtn").GetComponent<Button>();
        BackBtn = this.transform.GetChild(0).Find("BackBtn").GetComponent<Button>();

        // This path is searched from the page root, not from the first child like the buttons
        // above.
        moreBtn = this.transform.Find("MyHome/Button_More").GetComponent<Button>();
        if (moreBtn)
        {
            moreBtnCloseImg = moreBtn.GetComponent<Image>();
            moreBtnOpenImg = moreBtn.transform.Find("Image_Open").GetComponent<Image>();
            // Starts with the closed image shown and the open image hidden.
            UpdateMoreBtnSelectImg(false);
        }

		// OnBackClick sends this button and sprite pair with QCHomeUI_back. This class does not
		// reassign either field after Awake.
		olUIRecord = indoor;
		oldSpriteRecord = oldSprite;
	}

	public void Start()
    {
        back.onClick.AddListener(OnBackClick);
        rotate.onClick.AddListener(OnRotateClick);
        indoor.onClick.AddListener(OnIndooeClick);
        aerialView.onClick.AddListener(OnAerialViewClick);
        overLooking.onClick.AddListener(OnOverLookingClick);
		sharingDemo.onClick.AddListener(OnSharingDemoClick);

		garroTix.onClick.AddListener(OnGoToGarroTix);
        ScaleBtn.onClick.AddListener(ScaleBtnClick);

		if (moreBtn != null) 
        {
            moreBtn.onClick.AddListener(OnMoreBtnClick);
        }

        GameObject goMoreWidget = transform.Find("MyHome/MoreWidget").gameObject;
        if (goMoreWidget)
        {
            // The widget component is added at runtime and must be initialised before
            // OnMoreBtnClick can toggle it.
            mMyMoreWidget = goMoreWidget.AddComponent<QCMyHomeMoreWidget>();
            mMyMoreWidget.Init();
        }
        // Initial layout: the garroTix and measurement back buttons are hidden, and the rotate and
        // scale buttons are shown.
        garroTix.gameObject.SetActive(false);
        BackBtn.gameObject.SetActive(false);


        rotate.gameObject.SetActive(true);
        ScaleBtn.gameObject.SetActive(true);

        // Adds the tape component only when it is missing, so running Start on another page
        // instance does not stack a second one on the camera.
        var mc = GameObject.Find("Main Camera");
        if (mc.GetComponent<QCMeasurementTape>() == null)
        {
            mc.AddComponent<QCMeasurementTape>();
        }
    }

    private void ScaleBtnClick()
    {
        // Entering measurement mode hides every navigation button and the scale button itself,
        // leaving BackBtn visible. CloseScale reverses each of these steps.
        indoor.gameObject.SetActive(false);
        aerialView.gameObject.SetActive(false);
        overLooking.gameObject.SetActive(false);
        rotate.gameObject.SetActive(false);
        sharingDemo.gameObject.SetActive(false);
        ScaleBtn.gameObject.SetActive(false);
        BackBtn.gameObject.SetActive(true);
        ScaleQes = true;

        SetMoreBtnState(false);
        MeasurementManager.Instance.StartPoint.SetActive(true);
        // Restarts the measurement from its first point each time the mode is entered.
        MeasurementManager.Instance.step = 0;
        HeartBeat.instance.StopHeartBeat();
    }
    
	public override  void Init()
	{
	}

	public override  void SetData(object data)
	{
		
	}

    /// <summary>
    /// ˝řČë×´Ě¬ÔÚŐâŔď´¦Ŕí
    /// </summary>
    public void EnterState()
    {
        // Outside my-home roaming, the more button is left as it is.
        if(HouseModelController.instance.IsRoamingInMyHoume())
        {
            SetMoreBtnState(true);
        }
    }

    /// <summary>
    /// ŔëżŞ×´Ě¬ÔÚŐâŔď´¦Ŕí
    /// </summary>
    public void LeavingState()
    {
        if (HouseModelController.instance.IsRoamingInMyHoume())
        {
            // SetMoreBtnState(false) always hides the button, so the roaming check here only
            // decides whether the button is touched at all.
            SetMoreBtnState(false);
        }
    }

    private void CloseScale()
    {
        indoor.gameObject.SetActive(true);
        aerialView.gameObject.SetActive(true);
        overLooking.gameObject.SetActive(true);
        rotate.gameObject.SetActive(true);
        sharingDemo.gameObject.SetActive(true);
        ScaleBtn.gameObject.SetActive(true);
        BackBtn.gameObject.SetActive(false);
        // Brings the more button back only when still roaming in my home, as decided by
        // SetMoreBtnState.
        SetMoreBtnState(true);
        MeasurementManager.Instance.StartPoint.SetActive(false);
        ScaleQes = false;
        HeartBeat.instance.StartHeartBeat();
    }

    void OnBackClick()
    {
        if (ScaleQes)
        {
            // Measure points are reset on both branches before anything else.
            MeasurementManager.Instance.RestMeasurePoint();
            CloseScale();
        }
        else {
            MeasurementManager.Instance.RestMeasurePoint();

            //Ö´ĐĐ state ×´Ě¬ÇĐ»»
            TransitionVO sendData = new TransitionVO
            {
                PageName = this,
                StateID = StateID.QCHomeUIBackNavigation,
                Mono = GameObject.Find("QCHouseToolPage(Clone)").GetComponent<MonoBehaviour>()
            };
            // The state change is dispatched before the back notification. The Mono value is found
            // by the scene object's runtime clone name, so the lookup throws if no
            // "QCHouseToolPage(Clone)" exists.
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", sendData, "QCHouseTool_ChangeState");

            OldUIRecordVO oldData = new OldUIRecordVO
            {
                PageName = this,
                OldUI = olUIRecord,
                OldSprite = oldSpriteRecord
            };
            QCMessageManager.instance.Dispatch(QCHomeUIMediator.QCHomeUI_back, oldData, string.Empty);
        }

    }
	void OnRotateClick()
	{
		// Skips the dispatch when already in the rotate state, so repeated clicks do not re-enter
		// it.
		if (HouseModelController.instance.statid != StateID.QCHomeUICameraRotatePage)
		{
			//Ö´ĐĐ state ×´Ě¬ÇĐ»»
			TransitionVO sendData = new TransitionVO
			{
				PageName = this,
				StateID = StateID.QCHomeUICameraRotatePage
			};
			QCMessageManager.instance.Dispatch("QCHouseToolCommand", sendData, "QCHouseTool_ChangeState");
		}
	}



	void OnIndooeClick()
	{
            // Shown before the state check, so the scale button reappears even when already
            // indoors.
            ScaleBtn.gameObject.SetActive(true);

            // The guard compares against the indoor page state, while the transition requested is
            // QCHomeUIGoToIndoor. The sprite recorded below is read before any handler of the
            // indoor notification runs.
            if (HouseModelController.instance.statid != StateID.QCHomeUIMyHomePage_Indoor)
		{

					//Ö´ĐĐ state ×´Ě¬ÇĐ»»
			TransitionVO sendData = new TransitionVO
			{
				PageName = this,
				StateID = StateID.QCHomeUIGoToIndoor
			};
			QCMessageManager.instance.Dispatch("QCHouseToolCommand", sendData, "QCHouseTool_ChangeState");

			OldUIRecordVO oldData = new OldUIRecordVO
			{
				PageName = this,
				OldUI = indoor,
				OldSprite = indoor.image.sprite
			};
			QCMessageManager.instance.Dispatch(QCHomeUIMediator.QCHomeUI_indoor, oldData, string.Empty);

		}
	}
	void OnAerialViewClick()
	{
		if (HouseModelController.instance.statid != StateID.QCHomeUIMyHomePage_AerialView)
		{
			//Ö´ĐĐ state ×´Ě¬ÇĐ»»
			TransitionVO sendData = new TransitionVO
			{
				PageName = this,
				StateID = StateID.QCHomeUIGoToAerialView
			};
			QCMessageManager.instance.Dispatch("QCHouseToolCommand", sendData, "QCHouseTool_ChangeState");

			OldUIRecordVO oldData = new OldUIRecordVO
			{
				PageName = this,
				OldUI = aerialView,
				OldSprite = aerialView.image.sprite
			};
			QCMessageManager.instance.Dispatch(QCHomeUIMediator.QCHomeUI_aerialView, oldData, string.Empty);
		}
             // Hidden whether or not the state changed, so the scale button stays off in the
             // aerial view.
             ScaleBtn.gameObject.SetActive(false);
    }
	void OnOverLookingClick()
	{
		if (HouseModelController.instance.statid != StateID.QCHomeUIMyHomePage_Overlooking)
		{
			//Ö´ĐĐ state ×´Ě¬ÇĐ»»
			TransitionVO sendData = new TransitionVO
			{
				PageName = this,
				StateID = StateID.QCHomeUIGoToOverlooking
			};
			QCMessageManager.instance.Dispatch("QCHouseToolCommand", sendData, "QCHouseTool_ChangeState");

			OldUIRecordVO oldData = new OldUIRecordVO
			{
				PageName = this,
				OldUI = overLooking,
				OldSprite = overLooking.image.sprite
			};
			QCMessageManager.instance.Dispatch(QCHomeUIMediator.QCHomeUI_overLooking, oldData, string.Empty);
		}
             // As in OnAerialViewClick, the scale button is hidden in the overlooking view
             // regardless of the guard.
             ScaleBtn.gameObject.SetActive(false);
    }
    void OnSharingDemoClick()
    {
		// Acts only from the indoor state. The recorded sharingDemo button is sent under the
		// QCHomeUI_back notification name.
		if (HouseModelController.instance.statid == StateID.QCHomeUIMyHomePage_Indoor)
		{
			//Ö´ĐĐ state ×´Ě¬ÇĐ»»
			TransitionVO sendData = new TransitionVO
			{
				PageName = this,
				StateID = StateID.QCHomeUIShareAndDemoPage
			};
			QCMessageManager.instance.Dispatch("QCHouseToolCommand", sendData, "QCHouseTool_ChangeState");

			OldUIRecordVO oldData = new OldUIRecordVO
			{
				PageName = this,
				OldUI = sharingDemo,
				OldSprite = sharingDemo.image.sprite
			};
			QCMessageManager.instance.Dispatch(QCHomeUIMediator.QCHomeUI_back, oldData, string.Empty);

		}	
	}

	/// <summary>
	/// Unlike the other view handlers, this one has no state guard, so each click dispatches both
	/// messages.
	/// </summary>
	void OnGoToGarroTix()
	{
        //Ö´ĐĐ state ×´Ě¬ÇĐ»»
        TransitionVO sendData = new TransitionVO
        {
            PageName = this,
            StateID = StateID.QCHomeUIGarroTixPage_AerialView
        };
        QCMessageManager.instance.Dispatch("QCHouseToolCommand", sendData, "QCHouseTool_ChangeState");

        OldUIRecordVO oldData = new OldUIRecordVO
        {
            PageName = this,
            OldUI = sharingDemo,
            OldSprite = sharingDemo.image.sprite
        };
        QCMessageManager.instance.Dispatch(QCHomeUIMediator.QCHomeUI_back, oldData, string.Empty);
    }

    #region ×éŃ°ÖĐŁş ObjectiveÖĐÎŇŰĐĘÇ˛»ÄÜŐâŃů¸řÄăŇ»żéżéżŞ·˘µÄ 2017/11/28 15:29:08
    public void UpdateMoreBtnSelectImg(bool isShow)
    {
        // Returns without change when either image was not found in Awake.
        if (moreBtnCloseImg == null || moreBtnOpenImg == null) return;
        // The two images are always opposite: true shows the open image and false the closed one.
        // The mediator reaches this through QCHomeUIPage.UpdateMyHomeMorBtnSelected.
        moreBtnCloseImg.enabled = !isShow;
        moreBtnOpenImg.enabled = isShow;
    }

    private void SetMoreBtnState(bool isShow)
    {
        if (moreBtn == null) 
        {
            return;
        }
        // Showing the button needs both the request and my-home roaming. For example,
        // SetMoreBtnState(true) while not roaming hides the button.
        if (isShow && HouseModelController.instance.IsRoamingInMyHoume())
        {
            moreBtn.gameObject.SetActive(true);
        }
        else 
        {
            moreBtn.gameObject.SetActive(false);
        }
    }

    private void OnMoreBtnClick() 
    {
        // Opens or closes the widget created in Start.
        mMyMoreWidget.ToggleShow();
    }
    #endregion
}
