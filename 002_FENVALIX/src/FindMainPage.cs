/*
 * Shows the find tab's location and count texts and its search button. Enabling or disabling the
 * page dispatches a ShowNagationVO for the find tab to NagationCommand, with true or false.
 * SetData refreshes the texts from UserDataManager and the value passed in.
 */
using UnityEngine.UI;
using RALNOZA.Core.Manager;


public class FindMainPage : UIViewBase
{
    public new const string NAME = "FindMain";

    private Button mFindBtn;
    private Text mLocationTxt;
    private Text mHouseTypeTxt;

    public void Start()
    {
        mFindBtn = transform.Find("Button_Find").GetComponent<Button>();
        if (mFindBtn != null)
        {
            mFindBtn.onClick.AddListener(() =>
            {
                OnFindClick();
            });
        }

        mLocationTxt = transform.Find("Button_Location/Text").GetComponent<Text>();
        mHouseTypeTxt = transform.Find("Text_HouseypeNum").GetComponent<Text>();
        // The city is asked for once the texts are found; it shows through SetData.
        SetData(null);
    }
    public override void Init()
    {
        
    }
    private void OnEnable()
    {
        ShowNagationVO vo = new ShowNagationVO(true, NagationTab.FindTab);
        QCMessageManager.instance.Dispatch(NagationCommand.NAME, vo, "NagationMediatorchange_data");
    }
    public void OnDisable()
    {
        ShowNagationVO vo = new ShowNagationVO(false, NagationTab.FindTab);
        QCMessageManager.instance.Dispatch(NagationCommand.NAME, vo, "NagationMediatorchange_data");
    }

    /// <summary>
    /// The location is read from UserDataManager on every call; the count text changes only when
    /// data is non-null, so SetData(null) leaves it as it was.
    /// </summary>
    public override void SetData(object data)
    {
        if (mLocationTxt != null)
        {
            mLocationTxt.text = TSingleton<UserDataManager>.Instance.GetMyLocation();
        }
        if (mHouseTypeTxt != null && data != null)
        {
            // Text id 1501 is a format string whose {0} receives data.ToString(); for example, a
            // body of 12 fills {0} with 12.
            mHouseTypeTxt.text = string.Format(TextDataManager.Instance.GetText(1501), data.ToString());
        }
    }


    private void OnFindClick()
    {
        QCMessageManager.instance.Dispatch(FindMainMediator.OPEN_SEARCH_PAGE_EVENT, null);
    }
}
