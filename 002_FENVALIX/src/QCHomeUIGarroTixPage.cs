/*
 * Implements a home UI page whose buttons switch the house camera between back, rotate, indoor,
 * aerial, overlooking and "go to my home" views. Each click handler sends a TransitionVO through
 * QCMessageManager to "QCHouseToolCommand" to request a state change. It then sends a
 * page-specific message with an OldUIRecordVO holding the clicked button and its current sprite,
 * so listeners can update the selection highlight. Awake must resolve every button before Start
 * subscribes to them. The view handlers do nothing when HouseModelController's current state
 * already matches the page-specific state they check.
 */
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;


public class QCHomeUIGarroTixPage : QCHomeUIPage
{
    public const string NAME = "QCHomeUIGarroTix";

    //主页面默认选中spirit
    public Sprite oldSprite;
    public Image compass;
    //回到我的家
    public Button gotoMyhome;
    //奇家是否有数据
    public bool garroTixThereAre;
    /// <summary>
    /// Every lookup searches the first child by exact name. If a child is renamed, Find returns
    /// null and the chained GetComponent call throws a NullReferenceException.
    /// </summary>
    public void Awake()
    {
        useHistory = false;
        back = transform.GetChild(0).Find("Back").GetComponent<Button>();
        rotate = transform.GetChild(0).Find("Rotate").GetComponent<Button>();
        indoor = transform.GetChild(0).Find("Indoor").GetComponent<Button>();
        aerialView = transform.GetChild(0).Find("AerialView").GetComponent<Button>();
        overLooking = transform.GetChild(0).Find("OverLooking").GetComponent<Button>();
        touch = transform.GetChild(0).Find("TouchControlsCanvas").gameObject;
        compass = transform.GetChild(0).Find("compass").GetComponent<Image>();
        gotoMyhome = transform.GetChild(0).Find("gotoMyhome").GetComponent<Button>();
        // The indoor button and the inspector-assigned oldSprite become the default selection
        // record that OnBackClick sends out for restoring.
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
        gotoMyhome.onClick.AddListener(OnGoToMyHome);
    }

    public override void Init()
    {

    }

    public override void SetData(object data)
    {

    }

    /// <summary>
    /// Has no state guard, unlike the view handlers. It requests the MyHomePage aerial view and
    /// resets the highlight to the rotate button. It then hides its own button and clears
    /// garroTixThereAre.
    /// </summary>
    private void OnGoToMyHome() {

        TransitionVO tf = new TransitionVO() { PageName = this, StateID = StateID.QCHomeUIMyHomePage_AerialView };
        QCMessageManager.instance.Dispatch("QCHouseToolCommand", tf, "QCHouseTool_ChangeState");
        //还要把默认选中效果还原
        OldUIRecordVO vo = new OldUIRecordVO()
        {
            PageName = this,
            OldUI = rotate,
            OldSprite = rotate.image.sprite
        };
        QCMessageManager.instance.Dispatch("QCHomeUI_rotate", vo);
        gotoMyhome.gameObject.SetActive(false);
        garroTixThereAre = false;

    }
    /// <summary>
    /// The head image is the Image on the first child of gotoMyhome, not on the button itself.
    /// </summary>
    public void SetMyHeadImg(string headUrl)
    {
        TMonoSingleton<QCResourceManager>.Instance.SetSprite(headUrl,
                    gotoMyhome.transform.GetChild(0).GetComponent<Image>());

    }

    private void OnBackClick()
    {

        // Mono is found by its global object name. If no active "QCHouseToolPage(Clone)" object
        // exists, GameObject.Find returns null and GetComponent throws before anything is
        // dispatched.
        TransitionVO tf = new TransitionVO()
        {
            PageName = this,
            StateID = StateID.QCHomeUIBackNavigation,
            Mono = GameObject.Find("QCHouseToolPage(Clone)").GetComponent<MonoBehaviour>()
        };

        QCMessageManager.instance.Dispatch("QCHouseToolCommand", tf, "QCHouseTool_ChangeState");

        // Unlike the view handlers, this sends the record captured in Awake, which is the indoor
        // button with oldSprite, rather than the clicked button.
        OldUIRecordVO vo = new OldUIRecordVO()
        {
            PageName = this,
            OldUI = olUIRecord,
            OldSprite = oldSpriteRecord
        };
        QCMessageManager.instance.Dispatch("QCHomeUI_back", vo);
    }

    private void OnRotateClick()
    {
        if (HouseModelController.instance.statid != StateID.QCHomeUICameraRotatePage)
        {
            TransitionVO tf = new TransitionVO()
            {
                PageName = this,
                StateID = StateID.QCHomeUICameraRotatePage
            };
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", tf, "QCHouseTool_ChangeState");

            // The sprite is read at click time, so it holds whatever the button shows before
            // listeners change it.
            OldUIRecordVO vo = new OldUIRecordVO()
            {
                PageName = this,
                OldUI = rotate,
                OldSprite = rotate.image.sprite
            };
            QCMessageManager.instance.Dispatch("QCHomeUI_rotate", vo);
        }
    }

    private void OnIndooeClick()
    {
        // The guard compares against the GarroTixPage_Indoor state but requests GoToIndoor; the
        // controller's state must end as the former for the guard to block repeats.
        if (HouseModelController.instance.statid != StateID.QCHomeUIGarroTixPage_Indoor)
        {
            TransitionVO tf = new TransitionVO()
            {
                PageName = this,
                StateID = StateID.QCHomeUIGoToIndoor
            };
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", tf, "QCHouseTool_ChangeState");

            OldUIRecordVO vo = new OldUIRecordVO()
            {
                PageName = this,
                OldUI = indoor,
                OldSprite = indoor.image.sprite
            };
            QCMessageManager.instance.Dispatch("QCHomeUI_indoor", vo);
        }
    }

    private void OnAerialViewClick()
    {
        // This handler follows the same pattern as indoor: it guards on the page-specific
        // AerialView state but requests the generic GoToAerialView state.
        if (HouseModelController.instance.statid != StateID.QCHomeUIGarroTixPage_AerialView)
        {
            TransitionVO tf = new TransitionVO()
            {
                PageName = this,
                StateID = StateID.QCHomeUIGoToAerialView
            };

            QCMessageManager.instance.Dispatch("QCHouseToolCommand", tf, "QCHouseTool_ChangeState");

            OldUIRecordVO vo = new OldUIRecordVO()
            {
                PageName = this,
                OldUI = aerialView,
                OldSprite = aerialView.image.sprite
            };
            QCMessageManager.instance.Dispatch("QCHomeUI_aerialView", vo);
        }
    }

    private void OnOverLookingClick()
    {
        // This guard checks the page-specific Overlooking state, while the request uses the
        // generic GoToOverlooking state.
        if (HouseModelController.instance.statid != StateID.QCHomeUIGarroTixPage_Overlooking)
        {
            TransitionVO tf = new TransitionVO()
            {
                PageName = this,
                StateID = StateID.QCHomeUIGoToOverlooking
            };
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", tf, "QCHouseTool_ChangeState");

            OldUIRecordVO vo = new OldUIRecordVO()
            {
                PageName = this,
                OldUI = overLooking,
                OldSprite = overLooking.image.sprite
            };
            QCMessageManager.instance.Dispatch("QCHomeUI_overLooking", vo);
        }
    }
}
