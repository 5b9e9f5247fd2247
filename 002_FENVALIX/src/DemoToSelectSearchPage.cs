/*
 * Shows the search popup: an input field whose every change is dispatched as SEARCH_INPUT, clear
 * and cancel buttons, and a scroller of matching friends. Results return through SetData as a
 * List<QiFriend>, which ReshListContect turns into friend rows followed by one footer row, with no
 * letter headers. Row types, sizes and cell prefabs reuse the DemoToSelectFriend classes, and the
 * page acts as the scroller's delegate once Start has run. Picking a friend dispatches
 * SELECTFRIEND_CLICK with that friend's id.
 */
using RALNOZA.Core.Manager;
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// Demo选择好友搜索页面
/// </summary>
public class DemoToSelectSearchPage : UIViewBase, IEnhancedScrollerDelegate
{

    #region 参数
    public new const string NAME = "DemoToSelectSearch";
    private InputField Search_InputF;
    private Button Clear_Btn;
    private Button Cancle_Btn;
    private SmallList<DemoToSelectFriend.Data> AllData;
    private EnhancedScroller Scroller;
    private EnhancedScrollerCellView QiFriendCell;
    private EnhancedScrollerCellView FloorCell;
   
    #endregion

    #region 暴露方法
    public void Awake()
    {
        Search_InputF = transform.Find("Background/Over/InputField").GetComponent<InputField>();
        Clear_Btn = transform.Find("Background/Over/Delete").GetComponent<Button>();
        Cancle_Btn = transform.Find("Background/Cancle").GetComponent<Button>();
        Scroller= transform.Find("SearchList/Scroll View").GetComponent<EnhancedScroller>();
        QiFriendCell = RALNOZA.Core.Manager.Resource.QCResourceManager.Load("Prefabs/DemoToSelectFriend/DemoToSelectFriendPfb").GetComponent<EnhancedScrollerCellView>();
        FloorCell= RALNOZA.Core.Manager.Resource.QCResourceManager.Load("Prefabs/DemoToSelectFriend/FloorPfb").GetComponent<EnhancedScrollerCellView>();
        AllData = new SmallList<DemoToSelectFriend.Data>();
        useHistory = false;
    }

    public void Start()
    {
        
        Scroller.Delegate = this;
        if (Clear_Btn != null)
        {
            Clear_Btn.onClick.AddListener(() => Clear_Click());
        }
        if (Cancle_Btn != null)
        {
            Cancle_Btn.onClick.AddListener(() => Cancle_Click());
        }
        if (Search_InputF)
        {
            // Bound as a method group so it receives the new text. It fires on every edit, not
            // only on submit.
            Search_InputF.onValueChanged.AddListener(Search_Input);
        }

    }
    public override void Init()
    {
        
    }

    /// <summary>
    /// Always clears the old results. With null data the list stays empty and the scroller is reloaded.
    /// </summary>
    public override void SetData(object data)
    {
        if (AllData==null)
        {
            AllData = new SmallList<DemoToSelectFriend.Data>();
        }
        if (AllData.Count>0)
        {
            AllData.Clear();
        }
        if (data!=null)
        {
            ReshListContect(data as List<QiFriend>);
        }
        else
        {
            Scroller.ReloadData();
        }
        
    }

    public void ClearInput()
    {
        // Setting text fires onValueChanged when the text actually changes, so clearing also
        // dispatches an empty SEARCH_INPUT.
        Search_InputF.text = string.Empty;
    }
    #endregion

    #region 滚动视图代理
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return AllData.Count;
    }

    /// <summary>
    /// Friend rows are 133 and the footer is 65.2, the same as on the friend page; any other type
    /// gets 0.
    /// </summary>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        float result = 0;
        if (AllData[dataIndex] is DemoToSelectFriend.QiFriendData)
        {
            result = 133;
        }
        else if (AllData[dataIndex] is DemoToSelectFriend.FloorData)
        {
            result = 65.2f;
        }
        return result;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        DemoToSelectFriend.Item cellView=null;
        // Only two row kinds exist here, so anything that isn't a friend is drawn with the footer
        // prefab.
        if (AllData[dataIndex] is DemoToSelectFriend.QiFriendData)
        {
            cellView = scroller.GetCellView(QiFriendCell) as DemoToSelectFriend.DemoToSelectFriendFriendItem;
            cellView.name = "QiFriend";
        }else{
            cellView = scroller.GetCellView(FloorCell) as DemoToSelectFriend.FloorItem;
            cellView.name = "Floor";
        }
        cellView.SetData(AllData[dataIndex]);
        return cellView;
    }
    #endregion


    #region 自定义方法

    /// <summary>
    /// 重新加载数据
    /// </summary>
    /// <param name="qiFriendlist"></param>
    private void ReshListContect(List<QiFriend> qiFriendlist)
    {
         // Rows keep the order of the given list, and an empty list still yields the footer row.
         for (int i = 0; i < qiFriendlist.Count; i++)
        {
            AllData.Add(new DemoToSelectFriend.QiFriendData(qiFriendlist[i].nickName, qiFriendlist[i].id, qiFriendlist[i].avatar, qiFriendlist[i].BeLongApp, SelectFriend_Click));
         }
  
        AllData.Add(new DemoToSelectFriend.FloorData());
        Scroller.ReloadData();
    }
    /// <summary>
    /// 清除按钮
    /// </summary>
    private void Clear_Click()
    {
       // The mediator answers this by calling ClearInput, which in turn sends an empty search.
       RALNOZA.Core.Manager.QCMessageManager.instance.  Dispatch(DemoToSelectSearchMediator.CLEAR_CLICK,null,DemoToSelectSearchMediator.NAME);
    }
    /// <summary>
    /// 取消按钮
    /// </summary>
    private void Cancle_Click()
    {
        // Clearing the field first dispatches an empty SEARCH_INPUT before CANCLE_CLICK closes the
        // popup.
        ClearInput();
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(DemoToSelectSearchMediator.CANCLE_CLICK, null, DemoToSelectSearchMediator.NAME);
    }
    /// <summary>
    /// 搜索输入
    /// </summary>
    private void Search_Input(string str)
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(DemoToSelectSearchMediator.SEARCH_INPUT, str, DemoToSelectSearchMediator.NAME);
    }

    /// <summary>
    /// 选择好友
    /// </summary>
    private void SelectFriend_Click(string id)
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(DemoToSelectSearchMediator.SELECTFRIEND_CLICK, id, DemoToSelectSearchMediator.NAME);
    }
    #endregion
}
