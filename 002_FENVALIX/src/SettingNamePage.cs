/*
 * The nickname page's view. Awake finds its buttons and input field by path, Start hooks the
 * buttons, and each tap dispatches a SettingNameMediator notification with no body and an empty
 * type. SettingNameCommand reads and clears NicknameInput directly through the mediator.
 */
using UnityEngine;

using PureMVC.Patterns;

/// <summary> 
/// 设置昵称界面视图类 
/// </summary> 
public class SettingNamePage : UIViewBase
{
    /// <summary> 
    /// 界面的名称 
    /// </summary> 
    public new const string NAME = "SettingName";

    /// <summary> 
    /// 返回按钮 
    /// </summary> 
    public UnityEngine.UI.Button BackBtn;
    /// <summary>
    /// These public fields are overwritten by Awake's lookups.
    /// </summary>
    public UnityEngine.UI.Button OKBtn;
    public UnityEngine.UI.InputField NicknameInput;
    public UnityEngine.UI.Button ClearContentBtn;

    /// <summary>
    /// 构造方法
    /// </summary>
    public SettingNamePage()
    {

    }

    /// <summary>
    /// 在此页面做初始化取名校对的操作
    /// </summary>
    public void Awake()
    {
        // Fixed child paths; Awake runs before Start, so the fields are set when the listeners are
        // added.
        BackBtn = this.transform.Find("Top/BackBtn").GetComponent<UnityEngine.UI.Button>();
        OKBtn = this.transform.Find("Top/OKBtn").GetComponent<UnityEngine.UI.Button>();
        ClearContentBtn = this.transform.Find("Center/SettingName/ClearContentBtn").GetComponent<UnityEngine.UI.Button>();
        NicknameInput = this.transform.Find("Center/SettingName/NicknameInput").GetComponent<UnityEngine.UI.InputField>();
    }

    /// <summary> 
    /// 初始化方法 
    /// </summary> 
    public void Start()
    {
        if (BackBtn != null) BackBtn.onClick.AddListener(OnBackBtnClick);
        if (OKBtn != null) OKBtn.onClick.AddListener(OnOKBtnClick);
        if (ClearContentBtn != null) ClearContentBtn.onClick.AddListener(OnClearContentBtnClick);
    }

    #region 事件相关的方法
    private void OnClearContentBtnClick()
    {
        // The type is empty because the mediator switches on the name only.
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(SettingNameMediator.SETTINGNAME_CLEARCONTENTBTN_CLICK, null, string.Empty);
    }

    /// <summary>
    /// 返回按钮被点击的时候
    /// </summary>
    private void OnBackBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(SettingNameMediator.SETTINGNAME_BACKBTN_CLICK, null, string.Empty);
    }

    /// <summary>
    /// OK按钮被点击的时候
    /// </summary>
    private void OnOKBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(SettingNameMediator.SETTINGNAME_OKBTN_CLICK, null, string.Empty);
    }
    #endregion

    /// <summary>
    /// Init and SetData do nothing; the page receives no data, and the mediator clears the input on
    /// view enter.
    /// </summary>
    public override void Init()
    {
    }

    public override void SetData(object data)
    {

    }
}
