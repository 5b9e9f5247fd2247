/*
 * Controls the 4D look page: Indoor, AerialView and OverLooking buttons each dispatch a state
 * change plus a UI-record message carrying the button and its sprite, skipped when that state is
 * already active. A measurement mode, entered through ScaleBtn, hides the view buttons, shows
 * BackBtn, resets the measurement start point and stops the heartbeat. Back either leaves that
 * mode, restarting the heartbeat, or navigates out. ScaleBtn is shown by Indoor and hidden by
 * AerialView and OverLooking. Start makes sure "Main Camera" carries a QCMeasurementTape.
 */
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using RALNOZA.Core.Manager;

public class QCHomeUILook4DPage : QCHomeUIPage
{
    public new const string NAME = "QCHomeUILook4D";

    public Button compass;

    public Sprite oldSprite;

    public Sprite indoorOldSprite;
    /// <summary>
    /// 视角测量
    /// </summary>
    public Button ScaleBtn;
    /// <summary>
    /// 视角测量—返回按钮
    /// </summary>
    public Button BackBtn;
    private bool ScaleQes;//判断是否在专注测量状态
    public QCHomeUILook4DPage()
    {

    }
    public void Awake()
    {
        useHistory = false;
        back = base.transform.GetChild(0).Find("Back").GetComponent<Button>();
        rotate = base.transform.GetChild(0).Find("Rotate").GetComponent<Button>();
        indoor = base.transform.GetChild(0).Find("Indoor").GetComponent<Button>();
        aerialView = base.transform.GetChild(0).Find("AerialView").GetComponent<Button>();
        // The aerial button and the inspector's oldSprite are remembered here; the navigate-back
        // branch of OnBackClick sends them in QCHomeUI_back.
        olUIRecord = aerialView;
        oldSpriteRecord = oldSprite;
        overLooking = base.transform.GetChild(0).Find("OverLooking").GetComponent<Button>();
        touch = base.transform.GetChild(0).Find("TouchControlsCanvas").gameObject;
        compass = base.transform.GetChild(0).Find("compass").GetComponent<Button>();
        ScaleBtn = base.transform.GetChild(0).Find("ScaleBtn").GetComponent<Button>();
        BackBtn = base.transform.GetChild(0).Find("BackBtn").GetComponent<Button>();
    }
    public void Start()
    {
        back.onClick.AddListener(OnBackClick);
        rotate.onClick.AddListener(OnRotateClick);
        indoor.onClick.AddListener(OnIndooeClick);
        aerialView.onClick.AddListener(OnAerialViewClick);
        overLooking.onClick.AddListener(OnOverLookingClick);
        ScaleBtn.onClick.AddListener(ScaleBtnClick);
        // The compass, BackBtn and ScaleBtn all start hidden; ScaleBtn first appears after Indoor
        // is clicked.
        compass.gameObject.SetActive(false);
        BackBtn.gameObject.SetActive(false);
        ScaleBtn.gameObject.SetActive(false);

        // Needs an active object named "Main Camera"; the null check keeps a second tape from
        // being added.
        GameObject go = GameObject.Find("Main Camera");
        if ( go.GetComponent<FENVALIX.Common.Measurement.QCMeasurementTape>() == null)
        {
            go.AddComponent<FENVALIX.Common.Measurement.QCMeasurementTape>();
        }
    }

    private void ScaleBtnClick()
    {
        indoor.gameObject.SetActive(false);
        aerialView.gameObject.SetActive(false);
        overLooking.gameObject.SetActive(false);
        rotate.gameObject.SetActive(false);
        ScaleBtn.gameObject.SetActive(false);
        BackBtn.gameObject.SetActive(true);
        ScaleQes = true;
        // Shows the measurement start point and resets the manager's step to 0 for a fresh
        // measurement.
        Look4DMeasurementManager.Instance.StartPoint.SetActive(true);
        Look4DMeasurementManager.Instance.step = 0;
        //小地图视角测量状态下停止心跳
        HeartBeat.instance.StopHeartBeat();
    }

    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }

    /// <summary>
    /// 回到上一级的方法
    /// </summary>
    void CloseScale()
    {
        // Undoes ScaleBtnClick. ScaleBtn ends hidden here, which is why OnBackClick turns it on
        // again after calling this.
        Look4DMeasurementManager.Instance.StartPoint.SetActive(false);
        indoor.gameObject.SetActive(true);
        aerialView.gameObject.SetActive(true);
        overLooking.gameObject.SetActive(true);
        rotate.gameObject.SetActive(true);
        ScaleBtn.gameObject.SetActive(true);
        BackBtn.gameObject.SetActive(false);
        ScaleBtn.gameObject.SetActive(false);
        ScaleQes = false;
        // Restarts the heartbeat that ScaleBtnClick stopped, keeping the two calls paired.
        HeartBeat.instance.StartHeartBeat();
    }

    private void OnBackClick()
    {
        // While measuring, Back only leaves measurement mode and stays on this page.
        if (ScaleQes)
        {
            Look4DMeasurementManager.Instance.RestMeasurePoint();
            CloseScale();
            ScaleBtn.gameObject.SetActive(true);
        }
        else
        {
            ScaleBtn.gameObject.SetActive(false);
            Look4DMeasurementManager.Instance.RestMeasurePoint();
            // From the indoor view, Back goes to the aerial view, sending the same record message
            // an AerialView click would.
            if (HouseModelController.instance.statid == StateID.QCHomeUILook4DPage_Indoor)
            {
                DebugConsole.Log("asdasdasd");
                compass.gameObject.SetActive(false);
                TransitionVO vo = new TransitionVO
                {
                    PageName = this,
                    StateID = StateID.QCHomeUIGoToAerialView
                };
                QCMessageManager.instance.Dispatch("QCHouseToolCommand", vo, "QCHouseTool_ChangeState");
                OldUIRecordVO aer = new OldUIRecordVO()
                {
                    PageName = this,
                    OldUI = aerialView,
                    OldSprite = aerialView.image.sprite
                };
                QCMessageManager.instance.Dispatch("QCHomeUI_aerialView", aer);
            }
            else
            {
                DebugConsole.Log("asdasdasd");
                // From any other view, Back leaves the page, passing the MonoBehaviour on the
                // "QCHomeUIPage(Clone)" object, which must exist.
                TransitionVO vo = new TransitionVO
                {
                    PageName = this,
                    StateID = StateID.QCHomeUIBackNavigation,
                    Mono = GameObject.Find("QCHomeUIPage(Clone)").GetComponent<MonoBehaviour>()
                };
                QCMessageManager.instance.Dispatch("QCHouseToolCommand", vo, "QCHouseTool_ChangeState");

                // This local shadows the back field inside this block and carries the aerial
                // button and sprite recorded in Awake.
                OldUIRecordVO back = new OldUIRecordVO()
                {
                    PageName = this,
                    OldUI = olUIRecord,
                    OldSprite = oldSpriteRecord
                };
                QCMessageManager.instance.Dispatch("QCHomeUI_back", back);
            }
        }
    }
    private void OnRotateClick()
    {
        // Rotate dispatches only when the camera-rotate state is not already active.
        if (HouseModelController.instance.statid != StateID.QCHomeUICameraRotatePage)
        {
            TransitionVO vo = new TransitionVO
            {
                PageName = this,
                StateID = StateID.QCHomeUICameraRotatePage
            };
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", vo, "QCHouseTool_ChangeState");
        }
    }

    private void OnIndooeClick()
    {
        // ScaleBtn is shown and the compass hidden even when the indoor state is already active,
        // since these lines come before the guard.
        ScaleBtn.gameObject.SetActive(true);
        compass.gameObject.SetActive(false);
        if (HouseModelController.instance.statid != StateID.QCHomeUILook4DPage_Indoor)
        {

            TransitionVO vo = new TransitionVO
            {
                PageName = this,
                StateID = StateID.QCHomeUIGoToIndoor
            };
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", vo, "QCHouseTool_ChangeState");

            OldUIRecordVO up = new OldUIRecordVO()
            {
                PageName = this,
                OldUI = indoor,
                OldSprite = indoor.image.sprite
            };
            // The record carries the indoor button and its sprite as they are at this point.
            QCMessageManager.instance.Dispatch("QCHomeUI_indoor", up);
        }

    }
    private void OnAerialViewClick()
    {
        compass.gameObject.SetActive(false);
        if (HouseModelController.instance.statid != StateID.QCHomeUILook4DPage_AerialView)
        {
            TransitionVO vo = new TransitionVO
            {
                PageName = this,
                StateID = StateID.QCHomeUIGoToAerialView
            };
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", vo, "QCHouseTool_ChangeState");

            OldUIRecordVO aer = new OldUIRecordVO()
            {
                PageName = this,
                OldUI = aerialView,
                OldSprite = aerialView.image.sprite
            };
            QCMessageManager.instance.Dispatch("QCHomeUI_aerialView", aer);
        }
        // ScaleBtn is hidden whether or not the aerial state changed.
        ScaleBtn.gameObject.SetActive(false);
    }
    private void OnOverLookingClick()
    {
        // The compass is shown only for the overlooking view; the other view buttons hide it.
        compass.gameObject.SetActive(true);
        if (HouseModelController.instance.statid != StateID.QCHomeUILook4DPage_Overlooking)
        {
            TransitionVO vo = new TransitionVO
            {
                PageName = this,
                StateID = StateID.QCHomeUIGoToOverlooking
            };
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", vo, "QCHouseTool_ChangeState");

            OldUIRecordVO over = new OldUIRecordVO()
            {
                PageName = this,
                OldUI = overLooking,
                OldSprite = overLooking.image.sprite
            };
            QCMessageManager.instance.Dispatch("QCHomeUI_overLooking", over);
        }
        ScaleBtn.gameObject.SetActive(false);
    }

}
