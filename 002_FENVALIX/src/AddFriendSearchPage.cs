/*
 * Implements the add-friend search popup as the delegate of an EnhancedScroller. One list,
 * AllData, backs every cell: Search, Result and SetData each clear it, refill it and reload the
 * scroller. The delegate methods read the cell count, height and view type from AddData by index.
 * Each record type maps to its own prefab and height: user rows and text rows are 133, and the end
 * row is 65.2. Row callbacks and UI events become message dispatches named after
 * AddFriendSearchMediator constants, which that mediator routes back into this page or to the
 * command.
 */
using System;
using System.Collections.Generic;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

public class AddFriendSearchPage : UIViewBase, IEnhancedScrollerDelegate {
    public new const string NAME = "AddFriendSearch";

    private InputField Search_InputF;
    private Button Clear_Btn;
    private Button Cancle_Btn;

    // 在这里声明列表数据的类型,这里是已list为列表类型的数据
    private SmallList<AddFriend.Data> AllData;

    private EnhancedScroller Scroller;
    private EnhancedScrollerCellView QiFriendCell;
    private EnhancedScrollerCellView SearchCell;
    private EnhancedScrollerCellView FloorCell;

    public AddFriendSearchPage () {

    }

    public void Awake () {
        // 在这里把一些物体和UI赋值给成员变量
        Search_InputF = transform.Find ("Background/Over/InputField").GetComponent<InputField> ();

        Clear_Btn = transform.Find ("Background/Over/Delete").GetComponent<Button> ();
        Cancle_Btn = transform.Find ("Background/Cancle").GetComponent<Button> ();
        Scroller = transform.Find ("SearchList/Scroll View").GetComponent<EnhancedScroller> ();

        // The prefabs are loaded once and passed to scroller.GetCellView each time a cell is
        // needed.
        QiFriendCell = QCResourceManager.Load ("Prefabs/AddFriend/AddFriendPfb").GetComponent<EnhancedScrollerCellView> ();
        SearchCell = QCResourceManager.Load ("Prefabs/AddFriend/SearchPfb").GetComponent<EnhancedScrollerCellView> ();
        FloorCell = QCResourceManager.Load ("Prefabs/AddFriend/FloorPfb").GetComponent<EnhancedScrollerCellView> ();

        AllData = new SmallList<AddFriend.Data> ();
        useHistory = false;

    }

    void OnEnable () {
        // Clears the field each time the popup is shown. Once Start has wired the listener,
        // clearing a non-empty field also dispatches SEARCH_INPUT with an empty string, which
        // empties the list.
        ClearInput ();
    }
    public void Start () {
        Scroller.Delegate = this;

        if (Clear_Btn != null) {
            Clear_Btn.onClick.AddListener (() => { Clear_Click (); });
        }
        if (Cancle_Btn != null) {
            Cancle_Btn.onClick.AddListener (() => { Cancle_Click (); });
        }
        if (Search_InputF) {
            Search_InputF.onValueChanged.AddListener (Search_Input);
        }
    }

    public override void Init () {
    }

    /// <summary>
    /// 重新赋值数据后，调用页面也要数据
    /// </summary>
    /// <param name="data">Data.</param>
    public override void SetData (dynamic data) {
        if (AllData == null) {
            AllData = new SmallList<AddFriend.Data> ();
        }
        if (AllData.Count > 0) {
            AllData.Clear ();
        }
        if (data != null) {
            LocalSearchFriendVO localsearchfriendvo = data as LocalSearchFriendVO;
            // The cast and the Count log assume the body is a LocalSearchFriendVO; any other
            // non-null type makes the cast null.
            DebugConsole.Log (localsearchfriendvo.ResultList.Count);
            ReshListContect (localsearchfriendvo.ResultList);
        }

    }

    public void ClearInput () {
        Search_InputF.text = string.Empty;
    }
    public int GetNumberOfCells (EnhancedScroller scroller) {
        return AllData.Count;
    }

    public float GetCellViewSize (EnhancedScroller scroller, int dataIndex) {
        float length = 0;
        // Example: two found users give AllData of user, user and end row, so the sizes are 133,
        // 133 and 65.2. Text rows from Search or Result fall to the last branch, which is also
        // 133.
        if (AllData[dataIndex] is AddFriend.AddFriendData) {
            length = 133;
        } else if (AllData[dataIndex] is AddFriend.FloorData) {
            length = 65.2f;
        } else {
            length = 133f;

        }

        return length;
    }

    public void Search (string contenct) {
        if (AllData == null) {
            AllData = new  SmallList<AddFriend.Data>();
        }
        if (AllData.Count > 0) {

            AllData.Clear ();

        }
        if(!string.IsNullOrEmpty(contenct))
        {
            // A non-empty query becomes the only row, and its click handler Search_Click sends the
            // text on as SEARCH_CLICK. Empty text leaves the list empty.
            AllData.Add (new AddFriend.SearchData (contenct, Search_Click));
        }
      

        Scroller.ReloadData (0, true);
    }

    public void Result (string contenct) {
        if (AllData == null) {
            AllData = new SmallList<AddFriend.Data> ();
        }
        if (AllData.Count > 0) {

            AllData.Clear ();

        }
        if(!string.IsNullOrEmpty(contenct))
        {
            // This text row gets no callback, so SearchItem ignores clicks on it.
            AllData.Add (new AddFriend.SearchData (contenct, null));
        }
       
        
        Scroller.ReloadData (0, true);
    }
    public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex) {

        // Branches on the record type to match GetCellViewSize; anything that is neither a user
        // row nor a text row, in practice the end row, uses the floor prefab.
        AddFriend.Item cellView = null;

        if (AllData[dataIndex] is AddFriend.AddFriendData) {
            cellView = (scroller.GetCellView (QiFriendCell) as AddFriend.AddFriendItem);
            cellView.name = "AddFriend";
        } else if (AllData[dataIndex] is AddFriend.SearchData) {
            cellView = (scroller.GetCellView (SearchCell) as AddFriend.SearchItem);
            cellView.name = "Search";
        } else {
            cellView = (scroller.GetCellView (FloorCell) as AddFriend.FloorItem);
            cellView.name = "Floor";
        }

        // SetData runs on every request, including for recycled cells, so each cell must overwrite
        // all of its earlier state.
        cellView.SetData (AllData[dataIndex]);
        return cellView;

    }

    private void ReshListContect (List<QiFriend> qiFriendlist) {
        for (int i = 0; i < qiFriendlist.Count; i++) {
            AllData.Add (new AddFriend.AddFriendData (qiFriendlist[i].nickName, qiFriendlist[i].id, qiFriendlist[i].buddyUserId,
                qiFriendlist[i].avatar, qiFriendlist[i].BeLongApp, AddFriend_Click, qiFriendlist[i].StateofAdd));
        }
        // The end row is added after the users even when the result list is empty, so a search
        // with no match still yields one cell.
        AllData.Add (new AddFriend.FloorData ());
        Scroller.ReloadData (0f, true);
    }

    private void Clear_Click () {
        QCMessageManager.instance.Dispatch (AddFriendSearchMediator.CLEAR_CLICK, null, "" + AddFriendSearchMediator.NAME);
    }

    private void Cancle_Click () {
        QCMessageManager.instance.Dispatch (AddFriendSearchMediator.CANCLE_CLICK, null, "" + AddFriendSearchMediator.NAME);

    }

    private void Search_Input (string str) {
        QCMessageManager.instance.Dispatch (AddFriendSearchMediator.SEARCH_INPUT, str, "" + AddFriendSearchMediator.NAME);
    }

    private void Search_Click (string content) {
        QCMessageManager.instance.Dispatch (AddFriendSearchMediator.SEARCH_CLICK, content, "" + AddFriendSearchMediator.NAME);
    }

    private void AddFriend_Click (string userid) {
        QCMessageManager.instance.Dispatch (AddFriendSearchMediator.ADDFRIEND_CLICK, userid, "" + AddFriendSearchMediator.NAME);
    }
}
