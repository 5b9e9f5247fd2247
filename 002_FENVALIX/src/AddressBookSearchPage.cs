/*
 * Popup search view that lists matching friends in an EnhancedScroller, one row per friend plus a
 * footer row, with no letter headers. Every change of the input text dispatches SEARCH_INPUT with
 * that text, and the matches come back through SetData. The clear and cancel buttons and each
 * row's add-friend callback also dispatch messages named by AddressBookSearchMediator, with that
 * mediator's name as target.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core;
using RALNOZA.Core.Manager.Resource;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

public class AddressBookSearchPage : UIViewBase, IEnhancedScrollerDelegate
{
    public const string NAME = "AddressBookSearch";

    private InputField Search_InputF;
    private Button Clear_Btn;
    private Button Cancle_Btn;
    private SmallList<AddressBookFriend.Data> AllData;

    private EnhancedScroller Scroller;
    private EnhancedScrollerCellView QiFriendCell;
    private EnhancedScrollerCellView FloorCell;

    public void Awake()
    {
        Search_InputF = transform.Find("Background/Over/InputField").GetComponent<InputField>();
        Clear_Btn = transform.Find("Background/Over/Delete").GetComponent<Button>();
        Cancle_Btn = transform.Find("Background/Cancle").GetComponent<Button>();

        Scroller = transform.Find("SearchList/Scroll View").GetComponent<EnhancedScroller>();
        QiFriendCell = QCResourceManager.Load("Prefabs/AddressBookFriend/AddressBookFriendPfb").GetComponent<EnhancedScrollerCellView>();
        FloorCell = QCResourceManager.Load("Prefabs/AddressBookFriend/FloorPfb").GetComponent<EnhancedScrollerCellView>();
        AllData = new SmallList<AddressBookFriend.Data>();

        useHistory = false;
    }

    public void Start()
    {
        Scroller.Delegate = this;
        if (Clear_Btn != null)
        {
            Clear_Btn.onClick.AddListener(() => { Clear_Click(); });
        }
        if (Cancle_Btn != null)
        {
            Cancle_Btn.onClick.AddListener(() => { Cancle_Click(); });
        }
        // Uses Unity's object truth test, which is false for a missing or destroyed component.
        if (Search_InputF)
        {
            Search_InputF.onValueChanged.AddListener(Search_Input);
        }
    }

    /// <summary>
    /// Runs every time the popup is enabled. On the first enable it runs before Start, so no
    /// value-changed listener is attached yet and nothing is dispatched. On later enables, emptying
    /// a non-empty field fires onValueChanged, which sends SEARCH_INPUT with an empty string.
    /// </summary>
    void OnEnable()
    {
        ClearInput();
    }

    public override void Init()
    {

    }

    /// <summary>
    /// A null body leaves the list empty and reloads the scroller, so the last drawn rows go.
    /// </summary>
    public override void SetData(object data)
    {
        if (AllData == null)
        {
            AllData = new SmallList<AddressBookFriend.Data>();
        }
        if (AllData.Count > 0)
        {
            AllData.Clear();
        }
        if (data != null)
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
        Search_InputF.text = string.Empty;
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return AllData.Count;
    }

    /// <summary>
    /// Heights match the friend page's rows; any other row type gets 0.
    /// </summary>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        float res = 0;
        if (AllData[dataIndex] is AddressBookFriend.QiFriendData)
        {
            res = 133;
        }
        else if (AllData[dataIndex] is AddressBookFriend.FloorData)
        {
            res = 65.2f;
        }
        return res;
    }

    /// <summary>
    /// Any row that is not a friend is drawn with the footer prefab. Unlike the friend page, this
    /// page keeps no record of the views it builds.
    /// </summary>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        AddressBookFriend.Item res = null;
        if (AllData[dataIndex] is AddressBookFriend.QiFriendData)
        {
            res = scroller.GetCellView(QiFriendCell) as AddressBookFriend.AddressBookQiFriendsItem;
            res.name = "QiFriend";
        }
        else
        {
            res = scroller.GetCellView(FloorCell) as AddressBookFriend.FloorItem;
            res.name = "Floor";
        }
        res.SetData(AllData[dataIndex]);
        return res;
    }

    /// <summary>
    /// qiFriendlist must not be null; SetData passes `data as List&lt;QiFriend&gt;`, so a body of
    /// another type fails here.
    /// </summary>
    void ReshListContect(List<QiFriend> qiFriendlist)
    {
        for (int i = 0; i < qiFriendlist.Count; i++)
        {
            AllData.Add(new AddressBookFriend.QiFriendData(qiFriendlist[i].nickName, qiFriendlist[i].id, qiFriendlist[i].buddyUserId,
                qiFriendlist[i].avatar, qiFriendlist[i].BeLongApp, qiFriendlist[i].StateofAdd, (value) => { AddFriend_Click(value); }));
        }
        // The footer is always last, so an empty result shows only the footer.
        AllData.Add(new AddressBookFriend.FloorData());
        Scroller.ReloadData();
    }

    void Clear_Click()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(AddressBookSearchMediator.CLEAR_CLICK, null, AddressBookSearchMediator.NAME);
    }

    void Cancle_Click()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(AddressBookSearchMediator.CANCLE_CLICK, null, AddressBookSearchMediator.NAME);
    }

    /// <summary>
    /// Called on every edit of the field, so each keystroke asks the command for a new search.
    /// </summary>
    void Search_Input(string str)
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(AddressBookSearchMediator.SEARCH_INPUT,str, AddressBookSearchMediator.NAME);
    }

    void AddFriend_Click(string id)
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(AddressBookSearchMediator.ADDFRIEND_CLICK, id, AddressBookSearchMediator.NAME);
    }
}
