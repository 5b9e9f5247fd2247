/*
 * Search page for choosing a friend to share with, drawn by an EnhancedScroller from a SmallList
 * of row data. Awake finds the child controls and loads the two cell prefabs. Start wires the
 * buttons and input to callbacks, and each callback dispatches a ShareToSelectSearchMediator
 * event. SetData rebuilds AllData, and the scroller delegate methods read AllData by index. Friend
 * rows appear first, followed by a single trailing floor row.
 */
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ShareToSelectFriend;
using System;
using EnhancedUI;
using RALNOZA.Manager.Server;

public class ShareToSelectSearchPage : UIViewBase,IEnhancedScrollerDelegate
{
    #region Constructor
    public const string NAME = "ShareToSelectSearch";
    #endregion
    #region Component
    private InputField Search_InputF;
    private Button Clear_Btn;
    private Button Cancle_Btn;
    private SmallList<Data> AllData;
    private EnhancedScroller Scroller;
    private EnhancedScrollerCellView QiFriendCell;
    private EnhancedScrollerCellView FloorCell;
    #endregion
    public ShareToSelectSearchPage() { }
    public void Awake()
    {
        // Path lookups assume this exact child hierarchy; a renamed child makes Find return null
        // and GetComponent throw.
        Search_InputF = transform.Find("Background/Over/InputField").GetComponent<InputField>();
        Clear_Btn = transform.Find("Background/Over/Delete").GetComponent<Button>();
        Cancle_Btn = transform.Find("Background/Cancle").GetComponent<Button>();
        Scroller = transform.Find("SearchList/Scroll View").GetComponent<EnhancedScroller>();

        // Prefab templates that scroller.GetCellView uses to create or recycle cells of each kind.
        QiFriendCell = QCResourceManager.Load("Prefabs/ShareToSelectFriend/ShareToSelectFriendPfb").GetComponent<EnhancedScrollerCellView>();
        FloorCell = QCResourceManager.Load("Prefabs/ShareToSelectFriend/FloorPfb").GetComponent<EnhancedScrollerCellView>();

        AllData = new SmallList<Data>();
        useHistory = false;
    }
    public void Start()
    {
        // The delegate must be set before ReloadData so the scroller can query cell counts and
        // views.
        Scroller.Delegate = this;
        if (Clear_Btn != null)
            Clear_Btn.onClick.AddListener(() => { Clear_Click(); });
        if (Cancle_Btn != null)
            Cancle_Btn.onClick.AddListener(() => { Cancle_Click(); });
        if (Search_InputF)
        {
            // Changing the text from code also raises onValueChanged, so ClearInput triggers a
            // SEARCH_INPUT dispatch when the text was not empty.
            Search_InputF.onValueChanged.AddListener(Search_Input);
        }
    }
    #region InheritMethod
    public override void Init()
    {
    }

    /// <summary>
    /// Every call replaces the whole list; a null body leaves it empty and reloads the scroller.
    /// </summary>
    public override void SetData(object data)
    {
        if (AllData == null)
        {
            AllData = new SmallList<Data>();
        }
        if (AllData.Count > 0)
        {
            AllData.Clear();
        }
        if(data != null)
        {
            ReshListContect(data as List<QiFriend>);
        }
        else
        {
            Scroller.ReloadData();
        }
    }
    #endregion
    #region InnerMethod

    public void ClearInput()
    {
        Search_InputF.text = string.Empty;
    }
    #region ScrollViewMethod

    /// <summary>
    /// Counts the friend rows plus the trailing floor row, so the count is 1 for an empty friend
    /// list.
    /// </summary>
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return AllData.Count;
    }

    /// <summary>
    /// For example, two friends give heights 133, 133 and then 65.2 for the floor row. Any other
    /// data type would get height 0.
    /// </summary>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        float height = 0f;
        if (AllData[dataIndex] is QiFriendData)
        {
            height = 133f;
        }
        else if (AllData[dataIndex] is FloorData)
        {
            height = 65.2f;
        }
        return height;
    }

    /// <summary>
    /// Any row that is not QiFriendData is drawn with the floor prefab.
    /// </summary>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        Item item = null;
        if (AllData[dataIndex] is QiFriendData)
        {
            item = scroller.GetCellView(QiFriendCell) as ShareToSelectFriendItem;
            item.name = "QiFriend";
        }
        else
        {
            item = scroller.GetCellView(FloorCell) as FloorItem;
            item.name = "Floor";
        }
        
        item.SetData(AllData[dataIndex]);
        return item;
    }
    #endregion

    /// <summary>
    /// The floor row is appended after the loop, so an empty list still produces exactly one row.
    /// Each friend row captures SelectFriend_Click to report its id.
    /// </summary>
    private void ReshListContect(List<QiFriend> qiFriendlist)
    {
        for (int i = 0; i < qiFriendlist.Count; i++)
        {
            AllData.Add(new QiFriendData(qiFriendlist[i].nickName, qiFriendlist[i].id, qiFriendlist[i].avatar, qiFriendlist[i].BeLongApp, SelectFriend_Click));
        }
        AllData.Add(new FloorData());
        Scroller.ReloadData();
    }
    #endregion
    #region Function CallBack

    private void Clear_Click()
    {
        QCMessageManager.instance.Dispatch(ShareToSelectSearchMediator.CLEAR_CLICK, null, ShareToSelectSearchMediator.NAME);
    }
    private void Cancle_Click()
    {
        // Clearing first means a SEARCH_INPUT with an empty string is dispatched before
        // CANCLE_CLICK.
        ClearInput();
        QCMessageManager.instance.Dispatch(ShareToSelectSearchMediator.CANCLE_CLICK, null, ShareToSelectSearchMediator.NAME);
    }
    private void Search_Input(string str)
    {
        QCMessageManager.instance.Dispatch(ShareToSelectSearchMediator.SEARCH_INPUT, str, ShareToSelectSearchMediator.NAME);
    }
    private void SelectFriend_Click(string id)
    {
        QCMessageManager.instance.Dispatch(ShareToSelectSearchMediator.SELECTFRIEND_CLICK, id, ShareToSelectSearchMediator.NAME);
    }
    #endregion
}
