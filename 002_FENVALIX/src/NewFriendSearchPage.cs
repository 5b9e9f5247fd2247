/*
 * Shows friend search results in an EnhancedScroller and turns user input into messages. Search
 * text changes, the clear and cancel buttons and each result row's accept callback are all
 * dispatched through QCMessageManager to the NewFriendSearchMediator target, which decides what
 * happens next. Results come back through SetData as a List<QiFriend>. They are wrapped into
 * friend rows plus one trailing floor row in AllData, and the scroller, with this page as its
 * delegate, then asks GetNumberOfCells, GetCellViewSize and GetCellView for each index. Awake must
 * run before Start and SetData, because it finds the UI parts and loads both cell prefabs.
 */
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI;

/// <summary>
/// 添加新的企友页面
/// </summary>
public class NewFriendSearchPage : UIViewBase, IEnhancedScrollerDelegate
{
    public new const string NAME = "NewFriendSearch";

    private InputField Search_InputF;
    private Button Clear_Btn, Cancle_Btn;
    /// <summary>
    /// Row data behind the scroller; the dataIndex values the scroller passes to the delegate
    /// methods index into this list.
    /// </summary>
    private SmallList<AddNewQiFriend.Data> AllData;
    private EnhancedScroller Scroller;//类型数据表格
    /// <summary>
    /// Prefab templates; GetCellView asks the scroller for a reusable copy of one of these for each
    /// visible row.
    /// </summary>
    private EnhancedScrollerCellView QiFriendCell, FloorCell;



    public void Awake()
    {
        Search_InputF = transform.Find("Background/Over/InputField").GetComponent<InputField>();
        Clear_Btn = transform.Find("Background/Over/Delete").GetComponent<Button>();
        Cancle_Btn = transform.Find("Background/Cancle").GetComponent<Button>();

        Scroller = transform.Find("SearchList/Scroll View").GetComponent<EnhancedScroller>();

        QiFriendCell = QCResourceManager.Load("Prefabs/NewQiFriend/NewQiFriendPfb").GetComponent<EnhancedScrollerCellView>();
        FloorCell = QCResourceManager.Load("Prefabs/NewQiFriend/FloorPfb").GetComponent<EnhancedScrollerCellView>();


        AllData = new SmallList<AddNewQiFriend.Data>();
        useHistory = false;
    }



    void OnEnable()
    {
        // Setting the text from code also raises onValueChanged once Start has hooked it, so
        // reopening the page with old text dispatches a search with an empty string.
        ClearInput();
    }

    // Use this for initialization
    public void Start()
    {

        // The scroller calls back into this page for counts, sizes and views only after the
        // delegate is set here.
        Scroller.Delegate = this;

        if (Clear_Btn != null)
            Clear_Btn.onClick.AddListener(delegate ()
            {
                Clear_Click();
            });

        if (Cancle_Btn != null)
            Cancle_Btn.onClick.AddListener(() =>
            {
                Cancle_Click();
            });


        if (Search_InputF)
        {
            Search_InputF.onValueChanged.AddListener(Search_Input);
        }
    }

    public override void Init()
    {

    }

    /// <summary>
    /// Rebuilds the list from scratch; a null payload leaves the list empty and reloads the
    /// scroller.
    /// </summary>
    public override void SetData(object data)
    {
        // SetData may arrive before Awake has created the list.
        if (AllData == null)
            AllData = new SmallList<AddNewQiFriend.Data>();

        if (AllData.Count > 0)
            AllData.Clear();

        // A non-null payload must be a List<QiFriend>; any other type becomes null through 'as'
        // and fails inside ReshListContect.
        if (data != null)
            ReshListContect(data as List<QiFriend>);
        else
            Scroller.ReloadData();
    }



    public void ClearInput()
    {
        Search_InputF.text = string.Empty;
    }



    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return AllData.Count;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        float size = 0f;
        // Friend rows are 133 units tall and the floor row 65.2; any other data type gets size 0.
        if (AllData[dataIndex] as AddNewQiFriend.AddNewQiFriendData != null)
        {
            size = 133;
        }
        else if (AllData[dataIndex] as AddNewQiFriend.FloorData != null)
        {
            size = 65.2f;
        }
        return size;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // Anything that is not friend data, including the floor row, is drawn with the floor
        // prefab.
        AddNewQiFriend.Item cell = null;
        if (AllData[dataIndex] as AddNewQiFriend.AddNewQiFriendData != null)
        {
            cell = scroller.GetCellView(QiFriendCell) as AddNewQiFriend.NewQiFriendItem;
            cell.name = "QiFriend";
        }
        else
        {
            cell = scroller.GetCellView(FloorCell) as AddNewQiFriend.FloorItem;
            cell.name = "Floor";
        }
        cell.SetData(AllData[dataIndex]);
        return cell;
    }

    /// <summary>
    /// Appends one row per friend, each carrying Accept_Click so the row can report its id, then
    /// one FloorData row last; with 3 friends the scroller gets 4 cells. It does not clear AllData
    /// itself, which is why SetData clears it first.
    /// </summary>
    void ReshListContect(List<QiFriend> qiFriendlist)
    {
        for (int i = 0; i < qiFriendlist.Count; i++)
        {
            AllData.Add(new AddNewQiFriend.AddNewQiFriendData(qiFriendlist[i].content, qiFriendlist[i].avatar, qiFriendlist[i].nickName, qiFriendlist[i].id, qiFriendlist[i].tableID,qiFriendlist[i].BeLongApp,qiFriendlist[i].StateofAdd, Accept_Click));
        }
        AllData.Add(new AddNewQiFriend.FloorData());
        Scroller.ReloadData(0f, true);
    }

    /// <summary>
    /// Clear, cancel, search and accept all go to the same NewFriendSearchMediator target and are
    /// told apart only by their message names.
    /// </summary>
    void Clear_Click()
    {
        QCMessageManager.instance.Dispatch("NewFriendSearchMediatorclear_click", null, "NewFriendSearchMediator");
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    void Cancle_Click()
    {
        QCMessageManager.instance.Dispatch("NewFriendSearchMediatorcancle_click", null, "NewFriendSearchMediator");
    }

    void Search_Input(string str)
    {
        QCMessageManager.instance.Dispatch("NewFriendSearchMediatorsearch_input", str, "NewFriendSearchMediator");
    }

    void Accept_Click(string id)
    {
        QCMessageManager.instance.Dispatch("NewFriendSearchMediatorqifriendimage", id, "NewFriendSearchMediator");
    }
}
