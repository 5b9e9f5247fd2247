/*
 * Drives the house viewer's UI pages in response to PureMVC notifications, choosing a branch by
 * notification.Type. On a state entry it finds the page in the mediator's view.Pages whose
 * instance name matches the target StateID, activates it and sets its buttons, sprites and friend
 * details. On a state exit it hides the page again. Most entry branches point
 * HouseModelController.instance.pageName at the page just entered, and later branches read that
 * value to decide what to do. Other types switch the indoor, aerial and overlooking button
 * sprites, capture and upload screenshots of the player camera, turn an upload URL into a save
 * request, and open share, demo and home-creation views.
 */
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using FENVALIX.House;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The only state kept between reads is the two cached lookups below. Everything else is read from
/// singletons such as HouseModelController.instance, HouseCameraManager.instance and
/// QCMessageManager.instance each time a branch runs.
/// </summary>
public class QCHomeUICommand : SimpleCommand
{
    /// <summary>
    /// Because of `new`, this constant hides the base constant instead of overriding it. Code that
    /// reads NAME through the base type sees the base value, not this string.
    /// </summary>
    public new const string NAME = "QCHomeUICommand";
    private QCHomeUIMediator _mediator;
    /// <summary>
    /// This is a lazy lookup of the mediator registered as "QCHomeUIMediator". Every branch below
    /// reaches its page list through mediator.view.Pages.
    /// </summary>
    public QCHomeUIMediator mediator
    {
        get
        {
            if (this._mediator == null)
            {
                // The `as` cast gives null when the registered object is missing or of another
                // type. A null result is not cached, so the next read of the property tries the
                // lookup again.
                this._mediator = base.Facade.RetrieveMediator("QCHomeUIMediator") as QCHomeUIMediator;
            }
            return this._mediator;
        }
    }

    private AppProxy _proxy;
    /// <summary>
    /// This is a lazy lookup of the proxy registered as "AppProxy". Branches read the user's
    /// getalluserinfoVO from it and call HouseGet and Add4DMessage on it.
    /// </summary>
    public AppProxy proxy
    {
        get
        {
            if (this._proxy == null)
            {
                // As with the mediator, a failed cast leaves the field null and the lookup is
                // repeated on the next read.
                this._proxy = base.Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return this._proxy;
        }
    }

    public QCHomeUICommand()
    {
    }

    /// <summary>
    /// The notification Body is cast to a different type in each branch. It is a TransitionVO for
    /// the QCHouseTool entry and exit types, an OldUIRecordVO for the button-state types, a
    /// string-like value for QCHomeUI_GetUrlOk, a BackSave4DMessageVO for QCHomeUI_SAVESUCCESS and
    /// a QiFriend for QCHomeUI_StartDome. Types that match no case fall to the default branch and
    /// do nothing.
    /// </summary>
    public override void Execute(global::PureMVC.Interfaces.INotification notification)
    {

        // Both lookups must succeed before any branch runs. This includes branches that never
        // touch the proxy, such as the exit and sprite-toggle cases.
        if (this.mediator == null)
        {
            return;
        }
        if (this.proxy == null)
        {
            return;       
        }        
        // The switch uses notification.Type, not the notification name. The same command object
        // therefore serves many sub-messages sent under one name.
        switch (notification.Type)
        {
            case ("QCHouseTool_DoBeforeEntering"):
                // If the body is not a TransitionVO, rt is null and the StateID read on the next
                // line throws a NullReferenceException.
                TransitionVO rt = notification.Body as TransitionVO;
                DebugConsole.Log(rt.StateID.ToString());
                // This reads pageName.name, so HouseModelController.instance.pageName must already
                // refer to a page before the first entry notification arrives.
                DebugConsole.Log(HouseModelController.instance.pageName.name);
                
                // The entry cases share one pattern. Each scans every page, strips the "(Clone)"
                // suffix that Unity adds to instantiated objects, and compares the rest with the
                // StateID member name. For example, a page named "QCHomeUIDialingPage(Clone)"
                // matches StateID.QCHomeUIDialingPage.
                switch (rt.StateID)
                {
                    case StateID.QCHomeUIControllerPage:
                        // The loop does not break on a match. If two pages share the matching
                        // name, both of them are configured.
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID))
                            {
                                DebugConsole.Log("!!!!");
                                // The test compares the global current page with this page's
                                // controller component. If they differ, this is a fresh entry and
                                // friend details are taken from the body. If they are equal, the
                                // controller page is being re-entered, and only its touch, rotate
                                // and back controls are reset.
                                if (HouseModelController.instance.pageName != mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>())
                                {
                                    DebugConsole.Log("!!!!");
                                    mediator.view.Pages[i].gameObject.SetActive(true);
                                    // Touch is enabled, the rotate button shows rotate_Off and
                                    // back is hidden. This undoes the rotate-mode layout that the
                                    // exit case for QCHomeUIControllerPage applies when moving to
                                    // QCHomeUIControllerCameraRotatePage.
                                    mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().touch.SetActive(true);
                                    mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().rotate.GetComponent<Button>().image.sprite = mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().rotate_Off;
                                    mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().back.gameObject.SetActive(false);
                                    // pageName is updated before the friend fields are set. From
                                    // here on, other branches treat this controller page as the
                                    // current page.
                                    HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>();
                                    TransitionVO rc = notification.Body as TransitionVO;
                                    // On this path rc.qiFriend must be set. A null qiFriend throws
                                    // at the avatar read.
                                    mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().SetFriendHeadImg(rc.qiFriend.avatar);
                                    mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().SetFriendName(rc.qiFriend.nickName);
                                    mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().SetFriendId("演示进行中");
                                    // The whole transition object is stored on the page in qf, so
                                    // the page keeps the friend and state data it was entered
                                    // with.
                                    mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().qf = rc;
                                }
                                else
                                {
                                    mediator.view.Pages[i].gameObject.SetActive(true);
                                    mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().touch.SetActive(true);
                                    mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().rotate.GetComponent<Button>().image.sprite = mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().rotate_Off;
                                    mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().back.gameObject.SetActive(false);
                                    // In this branch the global pageName already is this
                                    // controller page, so the page's own pageName is pointed at
                                    // itself.
                                    mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().pageName = HouseModelController.instance.pageName;
                                    DebugConsole.Log("!!!!");
                                }
                            }
                        }
                        break;
                    // This page reads friend details from bacnqiFriend and its buddy fields, while
                    // the controller and dialing pages read qiFriend.
                    case StateID.QCHomeUIDemoShowPage:
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID))
                            {
                                mediator.view.Pages[i].gameObject.SetActive(true);
                                HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUIDemoShowPage>();
                                TransitionVO rc = notification.Body as TransitionVO;
                                mediator.view.Pages[i].GetComponent<QCHomeUIDemoShowPage>().SetFriendHeadImg(rc.bacnqiFriend.buddyAvatar);
                                mediator.view.Pages[i].GetComponent<QCHomeUIDemoShowPage>().SetFriendName(rc.bacnqiFriend.buddyNickName);
                                mediator.view.Pages[i].GetComponent<QCHomeUIDemoShowPage>().SetFriendId("演示进行中");
                                mediator.view.Pages[i].GetComponent<QCHomeUIDemoShowPage>().qf = rc;
                            }
                        }
                        break;
                    // Here pageName is switched before the page is activated. This is the reverse
                    // of the order in the controller and demo-show branches.
                    case StateID.QCHomeUIDialingPage:
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID))
                            {
                                HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUIDialingPage>();
                                mediator.view.Pages[i].gameObject.SetActive(true);
                                TransitionVO rc = notification.Body as TransitionVO;
                                mediator.view.Pages[i].GetComponent<QCHomeUIDialingPage>().SetFriendHeadImg(rc.qiFriend.avatar);
                                mediator.view.Pages[i].GetComponent<QCHomeUIDialingPage>().SetFriendName(rc.qiFriend.nickName);
                                mediator.view.Pages[i].GetComponent<QCHomeUIDialingPage>().wait.text = "正在等待对方接受演示";
                                // The friend-id slot is filled with qiFriend.BeLongApp, not with
                                // the fixed status string used by the controller and demo-show
                                // pages.
                                mediator.view.Pages[i].GetComponent<QCHomeUIDialingPage>().SetFriendId(rc.qiFriend.BeLongApp);
                                mediator.view.Pages[i].GetComponent<QCHomeUIDialingPage>().qf = rc;
                            }
                        }
                        break;
                    // One MyHome page serves three view modes. The mode suffix is removed from the
                    // enum name before matching, so "QCHomeUIMyHomePage_Indoor" becomes
                    // "QCHomeUIMyHomePage" and finds the same page as the aerial and overlooking
                    // cases.
                    case StateID.QCHomeUIMyHomePage_Indoor:
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID).Replace("_Indoor", string.Empty))
                            {
                                // The check reads the previous page before it is replaced. Only
                                // when arriving from the navigation page is an OldUIRecordVO built
                                // and dispatched. It carries the indoor button and its oldSprite,
                                // and its type matches the QCHomeUI_indoor case handled further
                                // down in this command.
                                if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUINavigationPage")
                                {
                                    HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUIMyHomePage>();
                                    OldUIRecordVO tp;
                                    tp = new OldUIRecordVO
                                    {
                                        PageName = HouseModelController.instance.pageName,
                                        OldUI = HouseModelController.instance.pageName.GetComponent<QCHomeUIMyHomePage>().indoor,
                                        OldSprite = HouseModelController.instance.pageName.GetComponent<QCHomeUIMyHomePage>().oldSprite
                                    };
                                    QCMessageManager.instance.Dispatch("QCHomeUI_indoor", tp);
                                }
                                else
                                {
                                    HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUIMyHomePage>();
                                }
                                // In indoor mode the touch, rotate, sharing and scale controls are
                                // shown and the compass is hidden. The compass is shown only in
                                // the overlooking case.
                                mediator.view.Pages[i].gameObject.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().touch.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().rotate.gameObject.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().sharingDemo.gameObject.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().compass.gameObject.SetActive(false);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().ScaleBtn.gameObject.SetActive(true);
                                // EnterState is called only after the page and its controls have
                                // been activated.
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().EnterState();

                                // Exactly one of the three mode buttons gets its On sprite. These
                                // sprites are static fields shared through QCHomeUIPage, so every
                                // page that uses them shows the same images.
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().indoor.image.sprite = QCHomeUIPage.indoorOn;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().aerialView.image.sprite = QCHomeUIPage.aerialViewOff;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().overLooking.image.sprite = QCHomeUIPage.overLookingOff;
                            }
                        }
                        break;
                    // Aerial mode hides the touch, rotate, sharing and compass controls. Unlike
                    // the indoor case, it does not call EnterState and does not touch ScaleBtn.
                    case StateID.QCHomeUIMyHomePage_AerialView:

                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID).Replace("_AerialView", string.Empty))
                            {
                                HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUIMyHomePage>();
                                mediator.view.Pages[i].gameObject.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().touch.SetActive(false);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().rotate.gameObject.SetActive(false);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().sharingDemo.gameObject.SetActive(false);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().compass.gameObject.SetActive(false);
                                TransitionVO tp = notification.Body as TransitionVO;
                                // tp.PageName is the page being left. When the transition comes
                                // from the GarroTix page, the player camera is reset, the house
                                // for the user's homeHouseId is requested, and an aerial-view
                                // record is dispatched for this page.
                                if (tp.PageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIGarroTixPage")
                                {
                                    // The camera is reset before the house is requested. HouseGet
                                    // runs with the camera already back at its initial state.
                                    HouseCameraManager.instance.cameraManager["Player"].InitCamera();
                                    proxy.HouseGet(proxy.getalluserinfoVO.homeHouseId);
                                    OldUIRecordVO tp1;
                                    tp1 = new OldUIRecordVO
                                    {
                                        PageName = mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>(),
                                        OldUI = mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().aerialView,
                                        OldSprite = mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().aerialView.image.sprite
                                    };
                                    QCMessageManager.instance.Dispatch("QCHomeUI_aerialView", tp1);
                                }

                                // These sprite updates run on every aerial entry, whether or not
                                // the GarroTix block above ran.
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().indoor.image.sprite = QCHomeUIPage.indoorOff;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().aerialView.image.sprite = QCHomeUIPage.aerialViewOn;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().overLooking.image.sprite = QCHomeUIPage.overLookingOff;
                            }
                        }
                        break;
                    // This is the only MyHome mode that shows the compass. Touch, rotate and
                    // sharing stay hidden, as in aerial mode.
                    case StateID.QCHomeUIMyHomePage_Overlooking:

                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID).Replace("_Overlooking", string.Empty))
                            {
                                HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUIMyHomePage>();
                                mediator.view.Pages[i].gameObject.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().touch.SetActive(false);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().rotate.gameObject.SetActive(false);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().sharingDemo.gameObject.SetActive(false);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().compass.gameObject.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().indoor.image.sprite = QCHomeUIPage.indoorOff;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().aerialView.image.sprite = QCHomeUIPage.aerialViewOff;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIMyHomePage>().overLooking.image.sprite = QCHomeUIPage.overLookingOn;

                            }
                        }
                        break;
                    // This mirrors the MyHome indoor case without the sharing, scale or EnterState
                    // steps. The same navigation-page check decides whether an indoor record is
                    // dispatched.
                    case StateID.QCHomeUIGarroTixPage_Indoor:

                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID).Replace("_Indoor", string.Empty))
                            {
                                if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUINavigationPage")
                                {
                                    HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUIGarroTixPage>();
                                    OldUIRecordVO tp;
                                    tp = new OldUIRecordVO
                                    {
                                        PageName = HouseModelController.instance.pageName,
                                        OldUI = HouseModelController.instance.pageName.GetComponent<QCHomeUIGarroTixPage>().indoor,
                                        OldSprite = HouseModelController.instance.pageName.GetComponent<QCHomeUIGarroTixPage>().oldSprite
                                    };
                                    QCMessageManager.instance.Dispatch("QCHomeUI_indoor", tp);

                                }
                                else
                                {
                                    HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUIGarroTixPage>();
                                }
                                mediator.view.Pages[i].gameObject.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().touch.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().rotate.gameObject.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().compass.gameObject.SetActive(false);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().indoor.image.sprite = QCHomeUIPage.indoorOn;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().aerialView.image.sprite = QCHomeUIPage.aerialViewOff;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().overLooking.image.sprite = QCHomeUIPage.overLookingOff;
                                // When the user has no homeHouseId, the gotoMyhome button is
                                // hidden. When an id exists, this branch leaves the button as it
                                // was, and the aerial branch is where it is turned on.
                                if (proxy.getalluserinfoVO.homeHouseId == null)
                                {
                                    mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().gotoMyhome.gameObject.SetActive(false);
                                }
                            }
                        }
                        break;
                    case StateID.QCHomeUIGarroTixPage_AerialView:
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID).Replace("_AerialView", string.Empty))
                            {
                                HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUIGarroTixPage>();
                                mediator.view.Pages[i].gameObject.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().touch.SetActive(false);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().rotate.gameObject.SetActive(false);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().compass.gameObject.SetActive(false);

                                // A user without a homeHouseId skips the whole flagged block, and
                                // gotoMyhome is hidden in the else branch.
                                if (proxy.getalluserinfoVO.homeHouseId != null)
                                {
                                    // garroTixThereAre makes the first aerial entry into the shared
                                    // home the only one that loads the model, resets the camera
                                    // and records the indoor button as the previous selection.
                                    // Later aerial entries skip all of this until the flag is
                                    // cleared elsewhere.
                                    if (!mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().garroTixThereAre)
                                    {
                                        // LoadQiModel is passed the mediator's view with a null
                                        // second argument. The camera is reset right after the
                                        // model load is started.
                                        HouseModelController.instance.LoadQiModel(mediator.view,null);
                                        HouseCameraManager.instance.cameraManager["Player"].InitCamera();
                                        // QCHomeUI_back later reads olUIRecord and oldSpriteRecord
                                        // to put the saved sprite back on that button.
                                        mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().olUIRecord = mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().indoor;
                                        mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().oldSpriteRecord = mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().oldSprite;
                                        mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().gotoMyhome.gameObject.SetActive(true);
                                        mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().garroTixThereAre = true;
                                        // The page shows the signed-in user's own avatar, taken
                                        // from the proxy's user info.
                                        mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().SetMyHeadImg(proxy.getalluserinfoVO.avatar);
                                        OldUIRecordVO tp1;
                                        tp1 = new OldUIRecordVO
                                        {
                                            PageName = mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>(),
                                            OldUI = mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().aerialView,
                                            OldSprite = mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().aerialView.image.sprite
                                        };
                                        // The dispatch happens after the flag is set to true. If
                                        // this dispatch leads back into the aerial case for the
                                        // same page, the guarded block is skipped.
                                        QCMessageManager.instance.Dispatch("QCHomeUI_aerialView", tp1);
                                    }
                                }
                                else
                                {
                                    mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().gotoMyhome.gameObject.SetActive(false);
                                }                               
                                // The mode sprites are set on every aerial entry, including when
                                // the flag makes the load block above skip.
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().indoor.image.sprite = QCHomeUIPage.indoorOff;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().aerialView.image.sprite = QCHomeUIPage.aerialViewOn;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().overLooking.image.sprite = QCHomeUIPage.overLookingOff;
                            }
                        }
                        break;
                    // In GarroTix overlooking mode the compass is shown, and gotoMyhome is hidden
                    // again when the user has no home. With a home id, gotoMyhome keeps its
                    // current state.
                    case StateID.QCHomeUIGarroTixPage_Overlooking:

                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID).Replace("_Overlooking", string.Empty))
                            {
                                HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUIGarroTixPage>();
                                mediator.view.Pages[i].gameObject.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().touch.SetActive(false);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().rotate.gameObject.SetActive(false);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().compass.gameObject.SetActive(true);
                                if (proxy.getalluserinfoVO.homeHouseId == null)
                                {
                                    mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().gotoMyhome.gameObject.SetActive(false);
                                }
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().indoor.image.sprite = QCHomeUIPage.indoorOff;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().aerialView.image.sprite = QCHomeUIPage.aerialViewOff;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUIGarroTixPage>().overLooking.image.sprite = QCHomeUIPage.overLookingOn;

                            }
                        }
                        break;
                    // In the Look4D modes the compass is never touched. Indoor mode shows touch,
                    // rotate and scale controls.
                    case StateID.QCHomeUILook4DPage_Indoor:
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID).Replace("_Indoor", string.Empty))
                            {
                                if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUINavigationPage")
                                {
                                    HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUILook4DPage>();
                                }
                                else
                                {
                                    HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUILook4DPage>();
                                }
                                mediator.view.Pages[i].gameObject.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().touch.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().rotate.gameObject.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().ScaleBtn.gameObject.SetActive(true);
                                // BackBtn stays visible but cannot be clicked while the page is in
                                // indoor mode. The aerial and overlooking cases below do not
                                // change it.
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().BackBtn.interactable = false;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().indoor.image.sprite = QCHomeUIPage.indoorOn;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().aerialView.image.sprite = QCHomeUIPage.aerialViewOff;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().overLooking.image.sprite = QCHomeUIPage.overLookingOff;
                            }
                        }
                        break;
                    // Here the aerial case, not the indoor case, checks for arrival from the
                    // navigation page. The record it dispatches names the aerial button and the
                    // page's oldSprite.
                    case StateID.QCHomeUILook4DPage_AerialView:
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID).Replace("_AerialView", string.Empty))
                            {
                                if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUINavigationPage")
                                {
                                    HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUILook4DPage>();
                                    OldUIRecordVO tp;
                                    tp = new OldUIRecordVO
                                    {
                                        PageName = HouseModelController.instance.pageName,
                                        OldUI = HouseModelController.instance.pageName.GetComponent<QCHomeUILook4DPage>().aerialView,
                                        OldSprite = HouseModelController.instance.pageName.GetComponent<QCHomeUILook4DPage>().oldSprite
                                    };
                                    QCMessageManager.instance.Dispatch("QCHomeUI_aerialView", tp);
                                }
                                else
                                {
                                    HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUILook4DPage>();
                                }

                                mediator.view.Pages[i].gameObject.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().touch.SetActive(false);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().rotate.gameObject.SetActive(false);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().indoor.image.sprite = QCHomeUIPage.indoorOff;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().aerialView.image.sprite = QCHomeUIPage.aerialViewOn;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().overLooking.image.sprite = QCHomeUIPage.overLookingOff;
                            }
                        }
                        break;
                    // Overlooking mode only turns off touch and rotate and switches the sprites.
                    // It does not dispatch a record.
                    case StateID.QCHomeUILook4DPage_Overlooking:
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID).Replace("_Overlooking", string.Empty))
                            {
                                HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUILook4DPage>();
                                mediator.view.Pages[i].gameObject.SetActive(true);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().touch.SetActive(false);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().rotate.gameObject.SetActive(false);
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().indoor.image.sprite = QCHomeUIPage.indoorOff;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().aerialView.image.sprite = QCHomeUIPage.aerialViewOff;
                                mediator.view.Pages[i].gameObject.GetComponent<QCHomeUILook4DPage>().overLooking.image.sprite = QCHomeUIPage.overLookingOn;

                            }
                        }
                        break;
                    // On entering the navigation page, createMyHome is shown only when the user
                    // has no homeHouseId. The navigation tab bar is then told to show the MyHome
                    // tab.
                    case StateID.QCHomeUINavigationPage:
                        DebugConsole.Log("QCHomeUINavigationPage!!!!QCHomeUINavigationPage");
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {

                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID))
                            {
                                DebugConsole.Log("!!!!");
                                DebugConsole.Log(mediator.view.Pages[i].name);
                                mediator.view.Pages[i].gameObject.SetActive(true);
                                HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUINavigationPage>();
                                if (proxy.getalluserinfoVO.homeHouseId != null)
                                {
                                    DebugConsole.Log("falsefalsefalsefalsefalsefalse");
                                    mediator.view.Pages[i].GetComponent<QCHomeUINavigationPage>().createMyHome.gameObject.SetActive(false);
                                }
                                else
                                {
                                    DebugConsole.Log("truetruetruetruetruetrue");
                                    mediator.view.Pages[i].GetComponent<QCHomeUINavigationPage>().createMyHome.gameObject.SetActive(true);
                                }
                                // The camera is reset only when dataStateId says the last data
                                // state was the demo-show page.
                                if (HouseModelController.instance.dataStateId == StateID.QCHomeUIDemoShowPage)
                                {
                                    HouseCameraManager.instance.cameraManager["Player"].InitCamera();
                                }
                                // Here the first argument is true, which shows the tab. The exit
                                // case for this page sends the same message with false.
                                ShowNagationVO tp = new ShowNagationVO(true, NagationTab.MyHomeTab);
                                QCMessageManager.instance.Dispatch("NagationCommand", tp, "NagationMediatorchange_data");
                            }
                        }
                        break;
                    // This case only activates the page. pageName is not updated, so it keeps
                    // pointing at the previous page, and branches that read it see that page.
                    case StateID.QCHomeUIShareAndDemoPage:
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID))
                            {
                                DebugConsole.Log(mediator.view.Pages[i].name);
                                mediator.view.Pages[i].gameObject.SetActive(true);
                            }
                        }
                        break;
                    // The waiting page reads the inviting buddy from bacnqiFriend. The wait text
                    // is the buddy's nickname followed by a fixed suffix.
                    case StateID.QCHomeUIWaitingPage:
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID))
                            {
                                TransitionVO tp = notification.Body as TransitionVO;
                                mediator.view.Pages[i].gameObject.SetActive(true);
                                HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUIWaitingPage>();
                                mediator.view.Pages[i].GetComponent<QCHomeUIWaitingPage>().SetFriendHeadImage(tp.bacnqiFriend.buddyAvatar);
                                mediator.view.Pages[i].GetComponent<QCHomeUIWaitingPage>().SetFriendName(tp.bacnqiFriend.buddyNickName);
                                mediator.view.Pages[i].GetComponent<QCHomeUIWaitingPage>().wait.text = tp.bacnqiFriend.buddyNickName + "邀请您演示";
                                mediator.view.Pages[i].GetComponent<QCHomeUIWaitingPage>().qf = tp;
                                // buddyAppId 6 and 7 each map to a fixed label. Any other id
                                // leaves the friend-id text as it was.
                                switch (tp.bacnqiFriend.buddyAppId)
                                {
                                    case 6:
                                        mediator.view.Pages[i].GetComponent<QCHomeUIWaitingPage>().SetFriendId("琦友");
                                        break;
                                    case 7:
                                        mediator.view.Pages[i].GetComponent<QCHomeUIWaitingPage>().SetFriendId("琦商");
                                        break;
                                    default:
                                        break;
                                }
                                DebugConsole.Log(tp.bacnqiFriend.buddyAvatar);
                            }
                        }
                        break;
                    // The page's own pageName must be set before the global one is replaced. That
                    // way it records the page it was opened over. In the reverse order it would
                    // record itself.
                    case StateID.QCHomeUICameraRotatePage:
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID))
                            {
                                mediator.view.Pages[i].gameObject.SetActive(true);
                                mediator.view.Pages[i].GetComponent<QCHomeUICameraRotatePage>().pageName = HouseModelController.instance.pageName;
                                HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUICameraRotatePage>();
                            }
                        }
                        break;
                    // This uses the same order as the rotate page, so the scale tools page keeps a
                    // reference to the page beneath it.
                    case StateID.QCHomeUIScaleToolsPage:
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == System.Enum.GetName(typeof(StateID), rt.StateID))
                            {
                                mediator.view.Pages[i].gameObject.SetActive(true);
                                mediator.view.Pages[i].GetComponent<QCHomeUIScaleToolsPage>().pageName = HouseModelController.instance.pageName;
                                HouseModelController.instance.pageName = mediator.view.Pages[i].GetComponent<QCHomeUIScaleToolsPage>();
                            }
                        }
                        break;
                    // SignIn, SignOut and QCHomeUIControllerCameraRotatePage need no page set-up
                    // on entry. The controller-page exit case handles the move into camera-rotate
                    // mode.
                    case StateID.SignIn:
                        break;
                    case StateID.SignOut:
                        break;
                    case StateID.QCHomeUIControllerCameraRotatePage:
                        break;  
                    
                    default:
                        break;
                }
                break;
            case ("QCHouseTool_DoBeforeLeaving"):

                // A body that is not a TransitionVO throws at the PageName read on the next line.
                TransitionVO rts = notification.Body as TransitionVO;
                DebugConsole.Log(rts.PageName.name);
                // The switch strips "(Clone)" to pick a case, but the loops below compare the full
                // names. Pages are hidden only when their name equals rts.PageName.name exactly,
                // suffix included.
                switch (rts.PageName.name.Replace("(Clone)", string.Empty))
                {
                    case "QCHomeUINavigationPage":


                        // The tab bar is hidden before the page itself is deactivated.
                        ShowNagationVO tps = new ShowNagationVO(false, NagationTab.MyHomeTab);
                        QCMessageManager.instance.Dispatch("NagationCommand", tps, "NagationMediatorchange_data");
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name == rts.PageName.name)
                            {
                                mediator.view.Pages[i].SetActive(false);
                            }
                        }
                        break;
                    case "QCHomeUIGarroTixPage":
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name == rts.PageName.name)
                            {
                                mediator.view.Pages[i].SetActive(false);
                            }
                        }
                        break;
                    // The MyHome page is deactivated first, and LeavingState runs on it while it
                    // is already inactive.
                    case "QCHomeUIMyHomePage":
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name == rts.PageName.name)
                            {
                                mediator.view.Pages[i].SetActive(false);
                                QCHomeUIMyHomePage qhump = mediator.view.Pages[i].GetComponent<QCHomeUIMyHomePage>();
                                qhump.LeavingState();
                            }
                        }
                        break;
                    case "QCHomeUIShareAndDemoPage":
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name == rts.PageName.name)
                            {
                                mediator.view.Pages[i].SetActive(false);
                            }
                        }
                        break;
                    // rts.StateID is the state being moved to. When it is the controller
                    // camera-rotate state, the page stays active: touch is hidden, back is shown
                    // and rotate shows rotate_On. For any other target the page is simply hidden.
                    case "QCHomeUIControllerPage":
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            // This log line is written once per page scanned, not only for the
                            // matching page.
                            DebugConsole.Log("QCHomeUIControllerPage");
                            if (mediator.view.Pages[i].name == rts.PageName.name)
                            {
                                DebugConsole.Log("QCHomeUIControllerPage22222:" + HouseModelController.instance.statid.ToString());
                                DebugConsole.Log(mediator.view.Pages[i].name);
                                DebugConsole.Log(rts.PageName.name);
                                if (rts.StateID == StateID.QCHomeUIControllerCameraRotatePage)
                                {
                                    mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().touch.SetActive(false);
                                    mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().back.gameObject.SetActive(true);
                                    mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().rotate.GetComponent<Button>().image.sprite = mediator.view.Pages[i].GetComponent<QCHomeUIControllerPage>().rotate_On;
                                }
                                else
                                {
                                    mediator.view.Pages[i].SetActive(false);
                                }
                            }
                        }
                        break;
                    case "QCHomeUIDemoShowPage":
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name == rts.PageName.name)
                            {
                                mediator.view.Pages[i].SetActive(false);
                            }
                        }
                        break;
                    case "QCHomeUIDialingPage":
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name == rts.PageName.name)
                            {
                                mediator.view.Pages[i].SetActive(false);
                            }
                        }
                        break;
                    case "QCHomeUILook4DPage":
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name == rts.PageName.name)
                            {
                                mediator.view.Pages[i].SetActive(false);
                            }
                        }
                        break;
                    case "QCHomeUIWaitingPage":
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name == rts.PageName.name)
                            {
                                mediator.view.Pages[i].SetActive(false);
                            }
                        }
                        break;
                    case "QCHomeUICameraRotatePage":
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name == rts.PageName.name)
                            {
                                mediator.view.Pages[i].SetActive(false);
                            }
                        }
                        break;
                    case "QCHomeUIScaleToolsPage":
                        for (int i = 0; i < mediator.view.Pages.Count; i++)
                        {
                            if (mediator.view.Pages[i].name == rts.PageName.name)
                            {
                                mediator.view.Pages[i].SetActive(false);
                            }
                        }
                        break;
                    default:
                        break;
                }
                break;

            #region
            case ("QCHomeUI_back"):
                // QCHomeUI_back finds the page by suffix-free name and works on its olUIRecord and
                // oldSpriteRecord. For example, if the record holds the aerial button with saved
                // sprite S and OldUI is the indoor button, the aerial button gets S back and the
                // record is reset to indoor.
                OldUIRecordVO tpb = notification.Body as OldUIRecordVO;
                for (int i = 0; i < mediator.view.Pages.Count; i++)
                {
                    if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == tpb.PageName.name.Replace("(Clone)", string.Empty))
                    {
                        // The record is restored only when it differs from OldUI. olUIRecord must
                        // be set on the page, or the sprite write throws.
                        if (mediator.view.Pages[i].GetComponent<QCHomeUIPage>().olUIRecord != tpb.OldUI)
                        {
                            mediator.view.Pages[i].GetComponent<QCHomeUIPage>().olUIRecord.image.sprite = mediator.view.Pages[i].GetComponent<QCHomeUIPage>().oldSpriteRecord;
                            mediator.view.Pages[i].GetComponent<QCHomeUIPage>().olUIRecord = mediator.view.Pages[i].GetComponent<QCHomeUIPage>().indoor;
                            // These checks use Unity's implicit bool on a component, which is
                            // false when GetComponent finds none. If a page carried more than one
                            // of these types, the last matching check would decide
                            // oldSpriteRecord.
                            if (mediator.view.Pages[i].GetComponent<QCHomeUIGarroTixPage>())
                            {
                                mediator.view.Pages[i].GetComponent<QCHomeUIPage>().oldSpriteRecord = mediator.view.Pages[i].GetComponent<QCHomeUIGarroTixPage>().oldSprite;
                            }
                            if (mediator.view.Pages[i].GetComponent<QCHomeUIMyHomePage>())
                            {
                                mediator.view.Pages[i].GetComponent<QCHomeUIPage>().oldSpriteRecord = mediator.view.Pages[i].GetComponent<QCHomeUIMyHomePage>().oldSprite;
                            }
                            if (mediator.view.Pages[i].GetComponent<QCHomeUILook4DPage>())
                            {
                                mediator.view.Pages[i].GetComponent<QCHomeUIPage>().oldSpriteRecord = mediator.view.Pages[i].GetComponent<QCHomeUILook4DPage>().oldSprite;
                            }
                        }
                        else if (mediator.view.Pages[i].GetComponent<QCHomeUIMyHomePage>())
                        {
                            mediator.view.Pages[i].GetComponent<QCHomeUIPage>().olUIRecord.image.sprite = mediator.view.Pages[i].GetComponent<QCHomeUIPage>().oldSpriteRecord;
                            mediator.view.Pages[i].GetComponent<QCHomeUIPage>().olUIRecord = mediator.view.Pages[i].GetComponent<QCHomeUIPage>().indoor;
                            mediator.view.Pages[i].GetComponent<QCHomeUIPage>().oldSpriteRecord = mediator.view.Pages[i].GetComponent<QCHomeUIMyHomePage>().oldSprite;
                            mediator.view.Pages[i].GetComponent<QCHomeUIPage>().olUIRecord.image.sprite = QCHomeUIPage.indoorOn;
                        }
                    }
                }
                break;
            case ("QCHomeUI_rotate"):
                OldUIRecordVO tpr = notification.Body as OldUIRecordVO;
                break;
            // Each of the three mode cases sets exactly one of the page's three buttons to On and
            // the other two to Off. Pages are matched by suffix-free name against the record's
            // PageName.
            case ("QCHomeUI_indoor"):
                OldUIRecordVO tpi = notification.Body as OldUIRecordVO;
                DebugConsole.Log(tpi.PageName.name + "_indoorovo.PageName.name");
                for (int i = 0; i < mediator.view.Pages.Count; i++)
                {
                    if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == tpi.PageName.name.Replace("(Clone)", string.Empty))
                    {
                        mediator.view.Pages[i].GetComponent<QCHomeUIPage>().aerialView.image.sprite = QCHomeUIPage.aerialViewOff;
                        mediator.view.Pages[i].GetComponent<QCHomeUIPage>().overLooking.image.sprite = QCHomeUIPage.overLookingOff;
                        mediator.view.Pages[i].GetComponent<QCHomeUIPage>().indoor.image.sprite = QCHomeUIPage.indoorOn;
                    }
                }
                break;
            case ("QCHomeUI_aerialView"):
                OldUIRecordVO tpl = notification.Body as OldUIRecordVO;
                for (int i = 0; i < mediator.view.Pages.Count; i++)
                {
                    if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == tpl.PageName.name.Replace("(Clone)", string.Empty))
                    {
                        mediator.view.Pages[i].GetComponent<QCHomeUIPage>().aerialView.image.sprite = QCHomeUIPage.aerialViewOn;
                        mediator.view.Pages[i].GetComponent<QCHomeUIPage>().overLooking.image.sprite = QCHomeUIPage.overLookingOff;
                        mediator.view.Pages[i].GetComponent<QCHomeUIPage>().indoor.image.sprite = QCHomeUIPage.indoorOff;
                    }
                }
                break;
            case ("QCHomeUI_overLooking"):
            OldUIRecordVO tpv = notification.Body as OldUIRecordVO;
                for (int i = 0; i < mediator.view.Pages.Count; i++)
                {
                    if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == tpv.PageName.name.Replace("(Clone)", string.Empty))
                    {
                        mediator.view.Pages[i].GetComponent<QCHomeUIPage>().aerialView.image.sprite = QCHomeUIPage.aerialViewOff;
                        mediator.view.Pages[i].GetComponent<QCHomeUIPage>().overLooking.image.sprite = QCHomeUIPage.overLookingOn;
                        mediator.view.Pages[i].GetComponent<QCHomeUIPage>().indoor.image.sprite = QCHomeUIPage.indoorOff;
                    }
                }
                break;
            // Overlooking is turned On without turning the other two buttons Off. If the page's
            // record differs from OldUI, the old button gets its saved sprite back and the record
            // then takes tpsh's OldUI and OldSprite.
            case ("QCHomeUI_sharingDome"):
                OldUIRecordVO tpsh = notification.Body as OldUIRecordVO;
                for (int i = 0; i < mediator.view.Pages.Count; i++)
                {
                    if (mediator.view.Pages[i].name.Replace("(Clone)", string.Empty) == tpsh.PageName.name.Replace("(Clone)", string.Empty))
                    {
                        mediator.view.Pages[i].GetComponent<QCHomeUIPage>().overLooking.image.sprite = QCHomeUIPage.overLookingOn;
                        if (mediator.view.Pages[i].GetComponent<QCHomeUIPage>().olUIRecord != tpsh.OldUI)
                        {
                            mediator.view.Pages[i].GetComponent<QCHomeUIPage>().olUIRecord.image.sprite = mediator.view.Pages[i].GetComponent<QCHomeUIPage>().oldSpriteRecord;
                            mediator.view.Pages[i].GetComponent<QCHomeUIPage>().olUIRecord = tpsh.OldUI;
                            mediator.view.Pages[i].GetComponent<QCHomeUIPage>().oldSpriteRecord = tpsh.OldSprite;
                        }
                    }
                }
                break;
            #endregion
            // A Loading popup is shown before the capture. A full-screen PNG from the player
            // camera is then queued for upload under ShareHouse with the name "ScreenshotImagel".
            // The QCHomeUI_SAVESUCCESS case removes that popup.
            case ("QCHomeUI_screenshotSharing"):
                SendNotification("ui_show_view", "Loading", "LayerPopup");
                UploadManager.instance.Add(new UploadVO(EResourcesModuleNameType.ShareHouse, "ScreenshotImagel", string.Empty, Screenshot(HouseCameraManager.instance.cameraManager["Player"].playerCamera.GetComponent<Camera>(), new Rect(0, 0, Screen.width, Screen.height))));
                break;
            // This matches the sharing capture except for the name "screenshot". The result goes
            // through the same QCHomeUI_GetUrlOk and QCHomeUI_SAVESUCCESS cases.
            case ("QCHomeUI_SavePanelPage"):
                SendNotification("ui_show_view", "Loading", "LayerPopup");
                UploadManager.instance.Add(new UploadVO(EResourcesModuleNameType.ShareHouse, "screenshot", string.Empty, Screenshot(HouseCameraManager.instance.cameraManager["Player"].playerCamera.GetComponent<Camera>(), new Rect(0, 0, Screen.width, Screen.height))));
                break;
            case ("QCHomeUI_GetUrlOk"):
                // In any state other than QCHomeUISave, the uploaded URL is turned into a save
                // request. In the save state, the Loading popup is replaced by a SavePanel that
                // receives the URL as its data.
                if (HouseModelController.instance.statid != StateID.QCHomeUISave)
                {
                    DebugConsole.Log("123456798");
                    // Body must not be null, or ToString throws. Everything up to the end of the
                    // first "resource" is cut off, since 8 is that word's length. For example,
                    // "x/resource/a.png" becomes "/a.png". If the word is absent, the whole string
                    // is kept.
                    string SpitUrl = notification.Body.ToString();
                    int n = SpitUrl.IndexOf("resource");
                    if (n != -1)
                    {
                        SpitUrl = SpitUrl.Substring(n + 8);
                    }
                    DebugConsole.Log(SpitUrl);
                    // This default object is what gets sent if the environment matches neither
                    // branch below.
                    SendSave4DMessageVO tp = new SendSave4DMessageVO();
                    // The player's position and rotation, the camera root and camera transforms,
                    // the projection matrix and openText are packed into one string by
                    // housePosData. It is sent as extendData.
                    string extendData = HouseCameraManager.instance.cameraManager["Player"].housePosData(HouseCameraManager.instance.cameraManager["Player"].player.position,
                                                                                                        HouseCameraManager.instance.cameraManager["Player"].player.rotation,
                                                                                                        HouseCameraManager.instance.cameraManager["Player"].cameraRootTf.rotation,
                                                                                                        HouseCameraManager.instance.cameraManager["Player"].cameraTf.position,
                                                                                                        HouseCameraManager.instance.cameraManager["Player"].cameraTf.rotation,
                                                                                                        HouseCameraManager.instance.cameraManager["Player"].playerCamera.GetComponent<Camera>().projectionMatrix,
                                                                                                        HouseCameraManager.instance.cameraManager["Player"].openText);
                    int roomType;
                    // The room is found from the player's ground position, taking X and Z as a 2D
                    // point. Room types are chosen by matching the room model's display name
                    // exactly. Two different names both give 3, and any unlisted name gives 99. If
                    // no room lies under that point, the default branch gives 99.
                    var room = HouseHelper.GetRoomFromLocation(HouseCameraManager.instance.cameraManager["Player"].transform.position.XZToVector2());
                    switch (room != null ? room.GetView<RoomView>().roomModel.displayName : null)
                    {
                        case "卧室":
                            roomType = 1;
                            break;
                        case "洗手间":
                            roomType = 2;
                            break;
                        case "客餐厅":
                            roomType = 3;
                            break;
                        case "客厅":
                            roomType = 3;
                            break;
                        case "阳台":
                            roomType = 4;
                            break;
                        case "厨房":
                            roomType = 5;
                            break;
                        default:
                            roomType = 99;
                            break;
                    }
                    // Both environment branches fill the same fields with the same values: type 1,
                    // status 1, the user's home id and a title made from the nickname and a fixed
                    // suffix.
                    if (
                                     RALNOZA.Core.Main.QCConfig.currentEnvironment == RALNOZA.Core.Main.QCDefaults.ENVIRONMENT_TYPE.DEVELOPMENT ||
                                     RALNOZA.Core.Main.QCConfig.currentEnvironment == RALNOZA.Core.Main.QCDefaults.ENVIRONMENT_TYPE.TEST)
                    {
                            tp = new SendSave4DMessageVO
                            {
                                homeHouseId = AppProxy.instance.getalluserinfoVO.homeHouseId,
                                coverUrl = SpitUrl,
                                type = 1,
                                title = AppProxy.instance.getalluserinfoVO.nickName + "的房子",
                                extendData = extendData,
                                roomType = roomType,
                                status = 1
                            };
                    }
                    else if (RALNOZA.Core.Main.QCConfig.currentEnvironment == RALNOZA.Core.Main.QCDefaults.ENVIRONMENT_TYPE.PRODUCTION)
                    {
                        tp = new SendSave4DMessageVO
                        {
                            homeHouseId = AppProxy.instance.getalluserinfoVO.homeHouseId,
                            coverUrl = SpitUrl,
                            type = 1,
                            title = AppProxy.instance.getalluserinfoVO.nickName + "的房子",
                            extendData = extendData,
                            roomType = roomType,
                            status = 1,
                        };
                    }
                    // Add4DMessage is called whatever the environment, with the default object
                    // when neither branch matched.
                    proxy.Add4DMessage(tp);//请求接口
                }
                else
                {
                    SendNotification("ui_remove_view", "Loading", "LayerPopup");
                    UIViewVO uivo = new UIViewVO("SavePanel", "LayerPopup", notification.Body.ToString());
                    SendNotification("ui_show_view_data", uivo);
                }
                break;
            case ("QCHomeUI_SAVESUCCESS"):
                // Outside the save state, the single returned record id is wrapped in a one-item
                // list with its title. The share view is opened before its init data is sent to
                // it.
                if (HouseModelController.instance.statid != StateID.QCHomeUISave)
                {
                    BackSave4DMessageVO tp = notification.Body as BackSave4DMessageVO;
                    HouseAndReciveData houseShare = new HouseAndReciveData();
                    houseShare.houseShareList = new List<string>();
                    houseShare.houseShareList.Add(tp.records.id);
                    houseShare.title = tp.records.title;
                    DebugConsole.Log(tp.records.id + "///@@@///" + tp.records.title);
                    SendNotification("ui_remove_view", "Loading", "LayerPopup");
                    SendNotification("ui_show_view", "ShareToSelectFriend");
                    SendNotification("ShareToSelectFriendCommand", houseShare, "ShareToSelectFriendMediatorinitdata");
                }
                else
                {
                    // In the save state, statid is moved to QCHomeUIShareAndDemoPage, so later URL
                    // and save notifications take the sharing path. The SavePanel is then closed.
                    HouseModelController.instance.statid = StateID.QCHomeUIShareAndDemoPage;
                    SendNotification("ui_remove_view", "SavePanel", "LayerPopup");
                }
                break;
            case ("QCHomeUI_Demo"):
                // Both conditions are needed: the user has a homeHouseId, and IsTest is set on the
                // Main component of the object named "Managers". GameObject.Find returns null when
                // no active object has that name, and the GetComponent call would then throw.
                if (proxy.getalluserinfoVO.homeHouseId != null && GameObject.Find("Managers").GetComponent<Main>().IsTest)
                {
                    SendNotification("ui_show_view", "DemoToSelectFriend");   
                }
                break;
            case ("QCHomeUI_StartDome"):
                // The dialing entry case above reads avatar, nickName and BeLongApp from qiFriend,
                // so the body must be a QiFriend.
                QiFriend uiqf = notification.Body as QiFriend;
                TransitionVO tpqf = new TransitionVO
                {
                    PageName = HouseModelController.instance.pageName,
                    StateID = StateID.QCHomeUIDialingPage,
                    qiFriend = uiqf
                };
                // The current page is passed as PageName, so the state change leaves that page and
                // enters the dialing page.
                QCMessageManager.instance.Dispatch("QCHouseToolCommand", tpqf, "QCHouseTool_ChangeState");
                break;
            case ("QCHomeUI_AddMyHome"):
                // The navigation tab bar is hidden before the community map view is shown.
                ShowNagationVO tpq = new ShowNagationVO(false, NagationTab.MyHomeTab);
                QCMessageManager.instance.Dispatch("NagationCommand", tpq, "NagationMediatorchange_data");
                SendNotification("ui_show_view", "CommunitySelectMap");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The camera renders once into a temporary render texture the size of rect, with a 24-bit
    /// depth buffer. The pixels are copied into an RGB24 texture and returned as PNG bytes. Width
    /// and height are truncated to int, so 1080.7 becomes 1080.
    /// </summary>
    private byte[] Screenshot(Camera camera, Rect rect)
    {
        RenderTexture renderTexture2 = new RenderTexture((int)rect.width, (int)rect.height, 24);
        camera.targetTexture = renderTexture2;
        camera.Render();
        // ReadPixels reads from RenderTexture.active, so the render texture must be made active
        // before the copy.
        RenderTexture.active = renderTexture2;
        Texture2D texture2D2 = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        // rect is used as the source area and (0, 0) as the target offset. With the full-screen
        // rect passed by the callers, the whole render is copied.
        texture2D2.ReadPixels(rect, 0, 0);
        texture2D2.Apply();
        // The camera target and the active texture are cleared before the render texture is
        // destroyed. The camera then draws to the screen again and nothing points at a destroyed
        // texture.
        camera.targetTexture = null;
        RenderTexture.active = null;
        Object.Destroy(renderTexture2);
        return texture2D2.EncodeToPNG();
    }
}
