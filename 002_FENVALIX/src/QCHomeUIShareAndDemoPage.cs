/*
 * Implements a share-and-demo panel with buttons for screenshot sharing, presentation, screenshot
 * and back, plus a full-size button on the first child that also closes the panel. The sharing and
 * presentation handlers first run the back handler and then dispatch their own message. The back
 * handler acts only while HouseModelController's state is ShareAndDemoPage. It then returns to the
 * MyHome indoor state and sends a record naming the controller's stored page as the owner of the
 * highlight.
 */
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

public class QCHomeUIShareAndDemoPage : QCHomeUIPage
{
    public const string NAME = "QCHomeUIShareAndDemo";
    public void Awake()
    {
        useHistory = false;
        screenshotSharing = transform.GetChild(1).Find("ScreenshotSharing").GetComponent<Button>();
        Demo = transform.GetChild(1).Find("Presentation").GetComponent<Button>();
        screenshot = transform.GetChild(1).Find("Screenshot").GetComponent<Button>();
        backSDS = transform.GetChild(1).Find("Back").GetComponent<Button>();
        // The first child works as a second back button and uses the same handler.
        backlNull = transform.GetChild(0).GetComponent<Button>();
    }

    public void Start()
    {
        screenshotSharing.onClick.AddListener(OnscreenshotSharingClick);
        Demo.onClick.AddListener(OnDemoClick);
        screenshot.onClick.AddListener(OnscreenshotClick);
        backSDS.onClick.AddListener(OnbackSDSClick);
        backlNull.onClick.AddListener(OnbackSDSClick);
    }

    public override void Init()
    {

    }

    public override void SetData(object data)
    {

    }

    private void OnscreenshotSharingClick()
    {
        // The close transition is dispatched before the share message, but only if the state still
        // equals ShareAndDemoPage.
        OnbackSDSClick();
        QCMessageManager.instance.Dispatch("QCHomeUI_screenshotSharing", null);
    }

    private void OnDemoClick()
    {
        OnbackSDSClick();
        QCMessageManager.instance.Dispatch("QCHomeUI_Demo", null);
    }

    private void OnscreenshotClick()
    {
        QCMessageManager.instance.Dispatch("QCHomeUI_SavePanelPage", null);
        // Setting the state directly means a later back click fails the ShareAndDemoPage guard and
        // sends nothing.
        HouseModelController.instance.statid = StateID.QCHomeUISave;

    }

    private void OnbackSDSClick()
    {
        if (HouseModelController.instance.statid == StateID.QCHomeUIShareAndDemoPage)
        {
            TransitionVO tf = new TransitionVO()
            {
                PageName = this,
                StateID = StateID.QCHomeUIMyHomePage_Indoor
            };
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", tf, "QCHouseTool_ChangeState");

            OldUIRecordVO vo = new OldUIRecordVO()
            {
                PageName = HouseModelController.instance.pageName,
                OldUI = olUIRecord,
                OldSprite = oldSpriteRecord
            };
            QCMessageManager.instance.Dispatch("QCHomeUISDS_back", vo);
        }
    }

}
