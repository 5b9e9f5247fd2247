/*
 * Search page view with an input field, clear and cancel buttons, and an EnhancedScroller list of
 * friend rows that always ends with one floor row. User actions leave through QCMessageManager
 * dispatches that use SearchMediator's event names and SearchMediator.NAME. Results come back
 * through SetData. Awake finds the child controls and loads the cell prefabs, and Start then wires
 * the listeners and the scroller delegate, so Start depends on Awake having run.
 */
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using QiFriends;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;

/// <summary>
/// 聊天搜索页面
/// </summary>
public class SearchPage : UIViewBase,IEnhancedScrollerDelegate
{
    public const string NAME = "Search";
    /// <summary>
    /// 输入框
    /// </summary>
    private InputField Search_InputF;
    /// <summary>
    /// 清除按钮
    /// </summary>
    private Button Clear_Btn;
    /// <summary>
    /// 取消按钮
    /// </summary>
    private Button Cancle_Btn;

    /// <summary>
    /// Holds mixed rows, QiFriendData for friends and FloorData for the closing row, and the
    /// scroller reads from it by data index.
    /// </summary>
    private SmallList<QiFriends.Data> AllData;

    private EnhancedScroller Scroller;
    private EnhancedScrollerCellView QiFriendCell;
    private EnhancedScrollerCellView FloorCell;

    public SearchPage() {

    }

    public void Awake()
    {
        Search_InputF = transform.Find("Background/Over/InputField").GetComponent<InputField>();
        Clear_Btn = transform.Find("Background/Over/Delete").GetComponent<Button>();
        Cancle_Btn = transform.Find("Background/Cancle").GetComponent<Button>();
        Scroller = transform.Find("SearchList/Scroll View").GetComponent<EnhancedScroller>();

        // These loaded prefabs are the templates the scroller clones and recycles for each row
        // type.
        QiFriendCell = QCResourceManager.Load("Prefabs/QiFriends/QiFriendsPfb").GetComponent<EnhancedScrollerCellView>();
        FloorCell = QCResourceManager.Load("Prefabs/QiFriends/FloorPfb").GetComponent<EnhancedScrollerCellView>();

        AllData = new SmallList<QiFriends.Data>();

        useHistory = false;
    }

    private void OnEnable()
    {
        ClearInput();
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
            Search_InputF.onValueChanged.AddListener(Search_Input);
        }
    }

    public override void Init()
    {
        
    }

    /// <summary>
    /// Always clears the old rows first, so a null body leaves the list empty and reloads the
    /// scroller.
    /// </summary>
    public override void SetData(object data)
    {
        if (AllData == null)
        {
            AllData = new SmallList<QiFriends.Data>();
        }
        if (AllData.Count > 0)
        {
            AllData.Clear();
        }
        if (data != null)
        {
            // The body is expected to be a List<QiFriend>.
            ReshListContect(data as List<QiFriend>);
        }
        else
        {
            Scroller.ReloadData();
        }
    }

    public void ClearInput()
    {
        Search_InputF.text = string.Empty;
    }

    #region EnhandedList

    /// <summary>
    /// Counts the trailing floor row too, so 3 friends give 4 cells.
    /// </summary>
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return AllData.Count;
    }

    /// <summary>
    /// A friend row is 133 high and the floor row is 65.2; any other row type gets 0.
    /// </summary>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        float height = 0;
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

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        Item cellView = null;
        // Any row that is not QiFriendData, in practice the FloorData, gets the floor prefab.
        if (AllData[dataIndex] is QiFriendData)
        {
            cellView = scroller.GetCellView(QiFriendCell) as QiFriendsItem;
            cellView.name = "QiFriend";
        }
        else
        {
            cellView = scroller.GetCellView(FloorCell) as FloorItem;
            cellView.name = "Floor";
        }

        // Binds the recycled view to the row at this index, so a reused view shows the current row
        // and not the old one.
        cellView.SetData(AllData[dataIndex]);

        return cellView;
    }
    #endregion
    /// <summary>
    /// Wraps each QiFriend in a QiFriendData and attaches the three click callbacks, then appends
    /// one FloorData. Even an empty list therefore gives one row. The scroller is reloaded last,
    /// once all rows exist.
    /// </summary>
    private void ReshListContect(List<QiFriend> qiFriendlist)
    {
        for (int i = 0; i < qiFriendlist.Count; i++)
        {
            AllData.Add(new QiFriendData(qiFriendlist[i].messagecount,qiFriendlist[i].nickName, qiFriendlist[i].buddyNode, qiFriendlist[i].id, qiFriendlist[i].buddyUserId,qiFriendlist[i].avatar,qiFriendlist[i].BeLongApp,qiFriendlist[i].drop,Avatar_Click,Message_Click,Drop_Click));
        }

        AllData.Add(new FloorData());

        Scroller.ReloadData();
    }

    #region 命令监听

    private void Clear_Click()
    {
        QCMessageManager.instance.Dispatch(SearchMediator.CLEAR_CLICK, null, SearchMediator.NAME);
    }

    private void Cancle_Click()
    {
        QCMessageManager.instance.Dispatch(SearchMediator.CANCLE_CLICK, null, SearchMediator.NAME);
    }

    /// <summary>
    /// Fires on every change to the input, carrying the whole current text and not just the last
    /// character.
    /// </summary>
    private void Search_Input(string str) {
        QCMessageManager.instance.Dispatch(SearchMediator.SEARCH_INPUT, str, SearchMediator.NAME);
    }

    /// <summary>
    /// The avatar, message and drop callbacks receive a friend id from the row and dispatch it as
    /// the body.
    /// </summary>
    private void Avatar_Click(string id)
    {
        QCMessageManager.instance.Dispatch(SearchMediator.QIFRIENDIMAGE_CLICK, id, SearchMediator.NAME);
    }
    private void Message_Click(string id)
    {
        QCMessageManager.instance.Dispatch(SearchMediator.QIFRIENDMESSAGE_CLICK, id, SearchMediator.NAME);
    }
    private void Drop_Click(string id)
    {
        QCMessageManager.instance.Dispatch(SearchMediator.ROUNDANY_CLICK, id, SearchMediator.NAME);
    }
    #endregion
}
