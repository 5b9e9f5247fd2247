/*
 * Shows a create-my-home button only while the user's homeHouseId is null. On click, it re-checks
 * that id and dispatches QCHomeUI_AddMyHome with a null body.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using UnityEngine.UI;
using RALNOZA;

/// <summary>
/// ´´˝¨ÎŇŐâŔď
/// </summary>
public class QCHomeUINavigationPage : QCHomeUIPage
{
    public new const string NAME = "QCHomeUINavigation";

    public void Awake()
    {
        useHistory = false;

        // The button is the first child of this page. The field is inherited from QCHomeUIPage,
        // whose SetData also toggles it.
        createMyHome = this.transform.GetChild(0).GetComponent<Button>();
    }

    public void Start()
    {
        createMyHome.onClick.AddListener(OnCreateMyHomeClick);
    }

    public override void Init()
    {

        if (AppProxy.instance.getalluserinfoVO.homeHouseId != null)
        {
            createMyHome.gameObject.SetActive(false);
        }
        else
        {
            createMyHome.gameObject.SetActive(true);

        }
    }

    public override void SetData(object data)
    {

    }

    void OnCreateMyHomeClick()
    {
        if (AppProxy.instance.getalluserinfoVO.homeHouseId == null)
        {
            QCMessageManager.instance.Dispatch(QCHomeUIMediator.QCHomeUI_AddMyHome, null, string.Empty);
        }
    }
}
