/*
 * A search popup that lists matching friends in a scroller and reports typing and taps as
 * messages. Awake finds the input, buttons and scroller and loads the friend and footer prefabs.
 * Start sets the page as the scroller's delegate and hooks up the controls, so every change to the
 * input text dispatches SEARCH_INPUT. Results come back through SetData as a list of QiFriend,
 * which becomes friend rows plus one footer row; no letter headers are built.
 */
using System;
using System.Collections.Generic;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 搜索界面
/// </summary>
public class DToSelectSearchPage : UIViewBase,IEnhancedScrollerDelegate
{
    public const string NAME = "DToSelectSearch";

    private InputField Search_InputF;
    private Button Clear_Btn;
    private Button Cancle_Btn;
    /// <summary>
    /// 搜索结果朋友数据
    /// </summary>
    private SmallList<DToSelectFriendFriend.Data> AllData;

    private EnhancedScroller Scroller;
    private EnhancedScrollerCellView QiFriendCell;
    private EnhancedScrollerCellView FloorCell;
    public DToSelectSearchPage()
        : base()
    {


    }
    public void Awake()
    {
        Search_InputF = transform.Find("Background/Over/InputField").GetComponent<InputField>();
        Clear_Btn = transform.Find("Background/Over/Delete").GetComponent<Button>();
        Cancle_Btn = transform.Find("Background/Cancle").GetComponent<Button>();
        Scroller = transform.Find("SearchList/Scroll View").GetComponent<EnhancedScroller>();
        QiFriendCell = QCResourceManager.Load("Prefabs/DToSelectFriend/DToSelectFriendPfb").GetComponent<EnhancedScrollerCellView>();
        FloorCell = QCResourceManager.Load("Prefabs/DToSelectFriend/FloorPfb").GetComponent<EnhancedScrollerCellView>();


        AllData = new SmallList<DToSelectFriendFriend.Data>();
        useHistory = false;
    }
    public void Start()
    {
        Scroller.Delegate = this;
        if (Clear_Btn != null)
        {
            Clear_Btn.onClick.AddListener(() =>
            {
                Clear_Click();
            });
        }
        if (Cancle_Btn != null)
        {
            Cancle_Btn.onClick.AddListener(() =>
            {
                Cancle_Click();
            });
        }
        if (Search_InputF)
        {
            // Fires on each edit, including changes made in code such as ClearInput, so every
            // change to the text starts a search.
            Search_InputF.onValueChanged.AddListener(Search_Input);
        }
    }
    public override void Init()
    {

    }
    /// <summary>
    /// 设置界面的数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetData(System.Object data)
    {
        if (AllData == null)
        {
            AllData = new SmallList<DToSelectFriendFriend.Data>();
        }
        //清除 AllData
        if (AllData.Count > 0)
        {
            AllData.Clear();
        }
        // With null data AllData stays empty and the scroller is reloaded, so its earlier cells
        // go.
        if (data!=null)
        {
            // data must be a List<QiFriend>: any other type gives null, and the loop in
            // ReshListContect then throws.
            ReshListContect(data as List<QiFriend>);
        }
        else
        {
            Scroller.ReloadData();
        }
       
    }
    /// <summary>
    /// 点击x 清空搜索
    /// </summary>
    public void ClearInput()
    {
        // If the field held text, this change fires onValueChanged, which dispatches a search for
        // the empty string.
        Search_InputF.text = string.Empty;
    }
    #region EnScroViewDelateCode
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return AllData.Count;
    }
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        float res = 0;
        // Only friend and footer rows exist here; any other type would get height 0.
        if (AllData[dataIndex] is DToSelectFriendFriend.QiFriendData)
        {
            res = 133f;
        }
        else if (AllData[dataIndex] is DToSelectFriendFriend.FloorData)
        {
            res = 65.2f;
        }
        return res;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        DToSelectFriendFriend.Item item = null;
        if (AllData[dataIndex] is DToSelectFriendFriend.QiFriendData)
        {
            item = scroller.GetCellView(QiFriendCell) as DToSelectFriendFriend.DToSelectFriendFriendItem;
            item.name = "QiFriend";
        }
        else
        {
            item = scroller.GetCellView(FloorCell) as DToSelectFriendFriend.FloorItem;
            item.name = "Floor";
        }
        item.SetData(AllData[dataIndex]);
        return item;
    }
    #endregion
    /// <summary>
    /// 搜索结果 值为空则全部
    /// </summary>
    /// <param name="qiFriendlist"></param>
    private void ReshListContect(List<QiFriend> qiFriendlist)
    {
        // An empty result still yields the footer row, so the list is never left with zero rows
        // here.
        for (int i = 0; i < qiFriendlist.Count; i++)
        {
            AllData.Add(new DToSelectFriendFriend.QiFriendData(qiFriendlist[i].nickName, qiFriendlist[i].id, qiFriendlist[i].avatar, qiFriendlist[i].BeLongApp,SelectFriend_Click));
        }
        AllData.Add(new DToSelectFriendFriend.FloorData());
        Scroller.ReloadData(0.0f, true);
    }
    #region 用户点击按钮的操作
    private void Clear_Click()
    {
        QCMessageManager.instance.Dispatch(DToSelectSearchMediator.CLEAR_CLICK, null,DToSelectSearchMediator.NAME);
    }
    private void Cancle_Click()
    {
        // Because the input is cleared first, a non-empty field sends SEARCH_INPUT with "" before
        // CANCLE_CLICK is dispatched.
        ClearInput();//清除输入框
        QCMessageManager.instance.Dispatch(DToSelectSearchMediator.CANCLE_CLICK, null,DToSelectSearchMediator.NAME);
    }
    private void Search_Input(string str)
    {
        QCMessageManager.instance.Dispatch(DToSelectSearchMediator.SEARCH_INPUT, str, DToSelectSearchMediator.NAME);
    }
    private void SelectFriend_Click(string id)
    {
        QCMessageManager.instance.Dispatch(DToSelectSearchMediator.SELECTFRIEND_CLICK, id, DToSelectSearchMediator.NAME);
    }

    #endregion
}
