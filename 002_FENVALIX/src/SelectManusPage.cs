/*
 * Manus selection page with a search field and delete button, three tab buttons whose background
 * images act as highlights, a confirm button, and a scroller of QCItem rows. Every control
 * dispatches a SelectManusMediator event through QCMessageManager. The mediator calls back into
 * ReshTab, EmptySearch and SetData. Awake finds the controls by path and loads the row prefab, and
 * Start then wires the listeners and the scroller delegate.
 */
using EnhancedUI.EnhancedScroller;
using SelectManus;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;

/// <summary>
/// 切换阳光社区大管家
/// </summary>
public class SelectManusPage : UIViewBase,IEnhancedScrollerDelegate
{
    public new const string NAME = "SelectManus";
    /// <summary>
    /// Empty until SetData replaces it; the scroller and the confirm button read from it.
    /// </summary>
    private List<QFourData> mList;                      //q4信息
    #region ui组件
    public EnhancedScroller Scroller;
    private Button Back_Btn;                            //返回
    private Button Delete_Btn;                          //删除
    private Button All_Btn;                             //全部
    private Button SendOut_Btn;                         //已分享
    private Button UnSend_Btn;                          //未分享
    private InputField Search_Inputfield;               //搜索
    private Image All_BG;                               //全部图片   
    private Button Enter_Btn;                           //确认
    private Image SendOut_BG;                           //分享图片
    private Image UnSend_BG;                            //未分享图片
    private EnhancedScrollerCellView QCCell;             //Q4项目

    #endregion


    private void Awake()
    {
        #region ui获取
        Back_Btn = transform.Find("title/Root/Back").GetComponent<Button>();
        Delete_Btn = transform.Find("bg/InputField/Delete").GetComponent<Button>();
        All_Btn = transform.Find("bg/Tab/All").GetComponent<Button>();
        SendOut_Btn = transform.Find("bg/Tab/SendOut").GetComponent<Button>();
        UnSend_Btn = transform.Find("bg/Tab/UnSend").GetComponent<Button>();
        Search_Inputfield = transform.Find("bg/InputField").GetComponent<InputField>();
        // Each tab's own Image is switched on or off to show which tab is selected.
        All_BG = All_Btn.GetComponent<Image>();
        SendOut_BG = SendOut_Btn.GetComponent<Image>();
        UnSend_BG = UnSend_Btn.GetComponent<Image>();
        Scroller = transform.Find("QFourList/Scroll View").GetComponent<EnhancedScroller>();

        #region 初始化项目
        // Template the scroller clones and recycles for every row.
        QCCell = QCResourceManager.Load("Prefabs/QFoursPfb/QFourDQC").GetComponent<EnhancedScrollerCellView>();
        Enter_Btn = transform.Find("title/Sure").GetComponent<Button>();
        #endregion

        #endregion

        mList = new List<QFourData>();
        NetLoading = true;
    }

    public void Start()
    {
        #region ui事件
        if (Back_Btn != null)
        {
            Back_Btn.onClick.AddListener(BackClick);
        }

        if (Delete_Btn != null)
        {
            Delete_Btn.onClick.AddListener(DeleteClick);
        }

        if (All_Btn != null)
        {
            All_Btn.onClick.AddListener(AllClick);
        }

        if (SendOut_Btn != null)
        {
            SendOut_Btn.onClick.AddListener(SendOutClick);
        }

        if (UnSend_Btn != null)
        {
            UnSend_Btn.onClick.AddListener(UnSendClick);
        }

        if (Search_Inputfield != null)
        {
            // Fires on every change with the full text, and each change sends a new query from
            // page 1.
            Search_Inputfield.onValueChanged.AddListener(SearchClick);
        }

        // Set here, after Awake has found the scroller, so the scroller can query rows from this
        // page.
        Scroller.Delegate = this;

        if (Enter_Btn != null)
        {
            Enter_Btn.onClick.AddListener(EnterClick);
        }
        #endregion

    }
    /// <summary>
    /// 通用页面初始化
    /// </summary>
    public override void Init()
    {

    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetData(object data)
    {
        // Replaces the whole list with the body, so each new result set takes the place of the old
        // one instead of adding to it.
        mList = (List<QFourData>)data;
        Scroller.ReloadData();
    }

    /// <summary>
    /// 清除查询
    /// </summary>
    public void EmptySearch()
    {
        Search_Inputfield.text = string.Empty;
    }

    /// <summary>
    /// 刷新页面样式
    /// </summary>
    /// <param name="tab"></param>
    public void ReshTab(string tab)
    {
        // Exactly one highlight stays on for a known tab; any other value leaves the highlights as
        // they are.
        switch (tab)
        {
            case SelectManusMediator.ALL_CLICK:
                All_BG.enabled = true;
                SendOut_BG.enabled = false;
                UnSend_BG.enabled = false;
                break;
            case SelectManusMediator.SENDOUT_CLICK:
                All_BG.enabled = false;
                SendOut_BG.enabled = true;
                UnSend_BG.enabled = false;
                break;
            case SelectManusMediator.UNSEND_CLICK:
                All_BG.enabled = false;
                SendOut_BG.enabled = false;
                UnSend_BG.enabled = true;
                break;
            default:
                break;
        }
    }

    #region ui按钮
    private void BackClick()
    {
        QCMessageManager.instance.Dispatch(SelectManusMediator.BACK_CLICK);
    }

    private void DeleteClick()
    {
        QCMessageManager.instance.Dispatch(SelectManusMediator.DELETE_CLICK);
    }

    private void AllClick()
    {
        QCMessageManager.instance.Dispatch(SelectManusMediator.ALL_CLICK);
    }

    private void SendOutClick()
    {
        QCMessageManager.instance.Dispatch(SelectManusMediator.SENDOUT_CLICK);
    }

    private void UnSendClick()
    {
        QCMessageManager.instance.Dispatch(SelectManusMediator.UNSEND_CLICK);
    }

    private void SearchClick(string title)
    {
        QCMessageManager.instance.Dispatch(SelectManusMediator.SEARCH_CLICK, title);
    }

    private void EnterClick()
    {
        // Sends the first item's id as the data change, if there is one, then goes back.
        if (mList.Count > 0)
        {
            QCMessageManager.instance.Dispatch(SelectManusMediator.DATA_CHANGE, mList[0].id);
        }
        BackClick();
    }
    #endregion

    #region EnhandedList

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return mList.Count;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Every row has the same height.
        return 196;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        Item cellView = null;
        // Every row comes from the single QC prefab.
        cellView = scroller.GetCellView(QCCell) as QCItem;
        // Names views by index, for example "QC3".
        cellView.name = "QC" + dataIndex;

        // QFourData is a Data, so this calls the single-record overload, which QCItem overrides.
        cellView.SetData(mList[dataIndex]);

        return cellView;
    }

    #endregion
}
