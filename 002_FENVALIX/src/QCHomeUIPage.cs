/*
 * Acts as the root container for the home UI pages and is fed by the mediator's SetData. The first
 * "Start" payload instantiates every prefab under Resources "Prefabs/QCHomeUIs" as a child,
 * registers the navigation page as the current house-tool state and deactivates the rest; later
 * "Start" calls reuse the stored Pages. Any other non-null payload compares the user's homeHouseId
 * with HouseIDData and requests the house again when it has changed, and "Navigation" also
 * refreshes the navigation tab and the create button. Each SetData call copies the inspector
 * sprites into the static fields, so those fields hold whichever instance called last.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using RALNOZA.Core.Manager;
using Excel;



/// <summary>
/// ĐÂÓĐ˝çĂćµÄKia˝çĂć
/// </summary>
public class QCHomeUIPage : UIViewBase
{
    public new const string NAME = "QCHomeUI";

    // ŐýłŁµÄ°´ĹĄŃŐÉ«
    public static Sprite indoorOff;
    /// <summary>
    /// Like indoorOff above, these static sprites are shared by all page instances and stay null
    /// until the first SetData call.
    /// </summary>
    public static Sprite indoorOn;
    public static Sprite aerialViewOff;
    public static Sprite aerialViewOn;
    public static Sprite overLookingOff;
    public static Sprite overLookingOn;

    // µ±Ç°˝çĂćµÄÍĽĆ¬
    public Sprite indoor_Off;
    public Sprite indoor_On;
    public Sprite aerialView_Off;
    public Sprite aerialView_On;
    public Sprite overLooking_Off;
    public Sprite overLooking_On;
    public Sprite sharingDemoOff;
    public Sprite sharingDemoOn;

    // µ±Ç°˝çĂćµÄ°´ĹĄ
    public Button back;
    public Button backSDS;
	public Button backlNull;
	public Button rotate;
    public Button indoor;
    public Button aerialView;
    public Button overLooking;
    public Button cancel;
    public Button confirm;
    public Button sharingDemo;
    public Button screenshotSharing;
    public Button Demo;
    public Button screenshot;

    public Button createMyHome;

    public GameObject touch;

	public Text friendName;
    public Text friendState;

    public Image friendImage;

    public Text friendId;

    public Text point;
    
    public Button olUIRecord;
    public Sprite oldSpriteRecord;
    /// <summary>
    /// Last home house id this page acted on. SetData compares it by string value to detect a
    /// change.
    /// </summary>
    public string HouseIDData;
	/// <summary>
	/// Instantiated child pages, filled in prefab load order on the first "Start" and reused
	/// afterwards.
	/// </summary>
	public List<GameObject> Pages =new List<GameObject>();

	public void Awake()
	{
        // Reads the static indoorOff, which is still null if no SetData call has run yet.
        oldSpriteRecord = indoorOff;
    }

    public void Start()
    {
		
	}

	public override void Init()
	{
		print("");
    }

    public override void SetData(object data)
    {
        indoorOff = indoor_Off;
        indoorOn = indoor_On;
        aerialViewOff = aerialView_Off;
        aerialViewOn = aerialView_On;
        overLookingOff = overLooking_Off;
        overLookingOn = overLooking_On;

        if (data != null)
        {
            DebugConsole.Log(data.ToString());
            if (data.ToString() != "Start")
            {
                // The first sighting only records the id. A later different id, for example "A"
                // stored and "B" now, stores "B" and calls HouseGet("B").
                if (HouseIDData == null)
                {
                    DebugConsole.Log("homeHouseID:" + AppProxy.instance.getalluserinfoVO.homeHouseId);
                    HouseIDData = AppProxy.instance.getalluserinfoVO.homeHouseId;
                    DebugConsole.Log("0000000000000000000000000000");
                }
                else if (HouseIDData != AppProxy.instance.getalluserinfoVO.homeHouseId)
                {
                    HouseIDData = AppProxy.instance.getalluserinfoVO.homeHouseId;
                    AppProxy.instance.HouseGet(HouseIDData);

                    DebugConsole.Log("11111111111111111111111111111");
                }
            }

        }

        
        if (data != null)
        {
            if (data.ToString() == "Navigation")
            {
                // The navigation tab is shown only when the current state is the navigation page.
                if (HouseModelController.instance.statid == StateID.QCHomeUINavigationPage) {
                    ShowNagationVO navigationVO = new ShowNagationVO(true, NagationTab.MyHomeTab);
                    QCMessageManager.instance.Dispatch("NagationCommand", navigationVO, "NagationMediatorchange_data");

                    HouseIDData = AppProxy.instance.getalluserinfoVO.homeHouseId;
                }
                
                for (int i= 0; i< Pages.Count; i++)
                {
                    if (Pages[i].GetComponent<QCHomeUINavigationPage>())
                    {
                        // With a home id, the create button is hidden and the house is requested;
                        // without one, the button is shown.
                        if (AppProxy.instance.getalluserinfoVO.homeHouseId != null)
                        {
                            Pages[i].GetComponent<QCHomeUINavigationPage>().createMyHome.gameObject.SetActive(false);
                            
                            AppProxy.instance.HouseGet(AppProxy.instance.getalluserinfoVO.homeHouseId);
                        }
                        else
                        {
                            Pages[i].GetComponent<QCHomeUINavigationPage>().createMyHome.gameObject.SetActive(true);
						}
                    }
                }
            }

            if (data.ToString() == "Start")
            {
                // No children means the pages were never built. Pages[i] is read right after Add,
                // so it names the new instance only while Pages started this loop empty.
                if (transform.childCount == 0)
                {
                    List<GameObject> listPage = new List<GameObject>(Resources.LoadAll<GameObject>("Prefabs/QCHomeUIs"));
                    for (int i = 0; i < listPage.Count; i++)
                    {
                        Pages.Add(GameObject.Instantiate(listPage[i], transform));

                        if (Pages[i].GetComponent<QCHomeUINavigationPage>())
                        {
                            TransitionVO sendData = new TransitionVO
                            {
                                PageName = Pages[i].GetComponent<QCHomeUIPage>(),
                                StateID = StateID.QCHomeUINavigationPage
                            };
                            // Registers the navigation page as the current state through
                            // SetCurrentState, unlike the ChangeState messages sent by the toolbar
                            // pages.
                            QCMessageManager.instance.Dispatch("QCHouseToolCommand", sendData, "QCHouseTool_SetCurrentState");

                            DebugConsole.Log("333333333333333333333333333333333333");
                        }
                        else
                        {
                            Pages[i].SetActive(false);
                            DebugConsole.Log("4444444444444444444444444444444444444");
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < Pages.Count; i++)
                    {
                        if (Pages[i].GetComponent<QCHomeUINavigationPage>())
                        {
                            TransitionVO sendData = new TransitionVO
                            {
                                PageName = Pages[i].GetComponent<QCHomeUIPage>(),
                                StateID = StateID.QCHomeUINavigationPage
                            };
                            QCMessageManager.instance.Dispatch("QCHouseToolCommand", sendData, "QCHouseTool_SetCurrentState");
                            DebugConsole.Log("55555555555555555555555555555555555");
                        }
                        else
                        {
                            Pages[i].SetActive(false);
                            DebugConsole.Log("66666666666666666666666666666666666");
                        }
                    }
                }
            }
            // Runs for every non-null payload, so the next call compares against the id seen now.
            HouseIDData = AppProxy.instance.getalluserinfoVO.homeHouseId;
        }
    }


    /// <summary>
    /// ¸üĐÂ˝çĂćÉĎ ¸üĘ±°´ĹĄµÄŃ¡ÖĐ×´Ě¬
    /// </summary>
    /// <param name="isShow"></param>
    public void UpdateMyHomeMorBtnSelected(bool isShow)
    {
        for (int i = 0; i < Pages.Count; ++i)
        {
            // Matches by GameObject name: an instance named "QCHomeUIMyHomePage(Clone)" becomes
            // "QCHomeUIMyHome", which equals QCHomeUIMyHomePage.NAME. The loop stops at the first
            // match and does nothing when none matches.
            if (Pages[i].name.Replace("Page(Clone)", string.Empty) == QCHomeUIMyHomePage.NAME)
            {
                QCHomeUIMyHomePage myHomePage = Pages[i].GetComponent<QCHomeUIMyHomePage>();
                myHomePage.UpdateMoreBtnSelectImg(isShow);
                break;
            }
        }
    }
}
