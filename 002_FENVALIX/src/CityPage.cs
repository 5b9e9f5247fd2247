/*
 * View for the City page. It finds its two buttons and its result label by child name, dispatches
 * a CityMediator event for each button, and shows a value received on entry.
 */
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;

/// <summary>
/// FileName: CityPage.cs
/// </summary>
public class CityPage : UIViewBase
{
    public const string NAME = "City";
    public Button CloseBtn;
    public Button JumpBtn;
    public Text ResultTxt;

    public CityPage() { }

    /// <summary>
    /// 初始化给予引用
    /// </summary>
    public void Awake()
    {
        CloseBtn = transform.Find("CloseBtn").GetComponent<Button>();
        CloseBtn.onClick.AddListener(OnCloseBtnClick);
        JumpBtn = transform.Find("JumpBtn").GetComponent<Button>();
        JumpBtn.onClick.AddListener(OnJumpBtnClick);
        ResultTxt = transform.Find("ResultTxt").GetComponent<Text>();
        useHistory = false;
    }
    public void OnCloseBtnClick()
    {
        QCMessageManager.instance.Dispatch(CityMediator.CITY_ONCLOSEBTN_CLICK);
    }
    public void OnJumpBtnClick()
    {
        QCMessageManager.instance.Dispatch(CityMediator.CITY_ONJUMPBTN_CLICK);
    }

    public void ChangeResultTxt(string value)
    {
        // Puts a fixed label in front of the value, so "5" shows as "收到值 = 5".
        ResultTxt.text = "收到值 = " + value;
    }

    public override void Init()
    {
      
    }

    public override void SetData(object data)
    {

    }
}
