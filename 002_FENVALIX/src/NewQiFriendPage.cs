/*
 * Shows incoming friend requests in an EnhancedScroller, with tab buttons, a search button and a
 * back button. Clicks are dispatched through QCMessageManager using NewQiFriendMediator's
 * constants. The mediator answers by calling ReshTab to restyle the tabs and SetData to rebuild
 * the list. SetData flattens the request list into AllData: time headers, one row per request and
 * a closing footer. The scroller then pulls rows back through the IEnhancedScrollerDelegate
 * methods, so AllData order is display order.
 */
using System.Collections.Generic;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;

public class NewQiFriendPage : UIViewBase, IEnhancedScrollerDelegate {

    public const string NAME = "NewQiFriend";

    /// <summary>
    /// Flat row list backing the scroller. It holds a mix of AddNewQiFriendData, TimeShowData and
    /// FloorData, and the row type picks both the prefab and the height.
    /// </summary>
    SmallList<AddNewQiFriend.Data> AllData;
    EnhancedScroller Scroller;
    EnhancedScrollerCellView NewFriendTimePrefab;
    EnhancedScrollerCellView QiFriendPrefab;

    // 底部的间隔
    EnhancedScrollerCellView FooterPrefab;

    // 一个数据对应一个Item
    Dictionary<AddNewQiFriend.Data, AddNewQiFriend.Item> dic;

    Button All_Btn;
    Button Qfriend_Btn;
    Button Passengerflow_Btn;
    Button Qhome_Btn;
    Button Serach_Btn;
    Button Back_Btn;
    Button Avatar_Btn;

    /// <summary>
    /// The tab currently styled as selected; RestOriginal restyles whichever tab this names.
    /// </summary>
    Mytab CurrenTab;

    /// <summary>
    /// Caches the scroller, the three row prefabs and the buttons by fixed child paths. Start
    /// relies on these being set, and Unity runs Awake before Start.
    /// </summary>
    public void Awake () {
        AllData = new SmallList<AddNewQiFriend.Data> ();
        dic = new Dictionary<AddNewQiFriend.Data, AddNewQiFriend.Item> ();
        Scroller = this.transform.Find ("CenterContect/QfList/Scroll View").GetComponent<EnhancedScroller> ();
        NewFriendTimePrefab = QCResourceManager.Load ("Prefabs/NewQiFriend/NewFriendTimePfb").GetComponent<EnhancedScrollerCellView> ();
        QiFriendPrefab = QCResourceManager.Load ("Prefabs/NewQiFriend/NewQiFriendPfb").GetComponent<EnhancedScrollerCellView> ();
        FooterPrefab = QCResourceManager.Load ("Prefabs/NewQiFriend/FloorPfb").GetComponent<EnhancedScrollerCellView> ();

        All_Btn = this.transform.Find ("Over/Tab/All").GetComponent<Button> ();
        Qfriend_Btn = this.transform.Find ("Over/Tab/Qfriend").GetComponent<Button> ();
        Passengerflow_Btn = this.transform.Find ("Over/Tab/Passengerflow").GetComponent<Button> ();
        Qhome_Btn = this.transform.Find ("Over/Tab/Qhome").GetComponent<Button> ();
        Serach_Btn = this.transform.Find ("Over/SearchAreo").GetComponent<Button> ();
        Back_Btn = this.transform.Find ("Over/Title/Back").GetComponent<Button> ();
    }

    /// <summary>
    /// The scroller is given this page as its delegate before any reload, so GetNumberOfCells and
    /// GetCellView are answered from AllData.
    /// </summary>
    public void Start () {
        Scroller.Delegate = this;
        // init event
        if (All_Btn != null) {
            All_Btn.onClick.AddListener (() => { All_Click (); });
        }
        if (Qfriend_Btn != null) {
            Qfriend_Btn.onClick.AddListener (() => { Qfriend_Click (); });
        }
        if (Passengerflow_Btn != null) {
            Passengerflow_Btn.onClick.AddListener (() => { Passengerflow_Click (); });
        }
        if (Qhome_Btn != null) {
            Qhome_Btn.onClick.AddListener (() => { Qhome_Click (); });
        }
        if (Serach_Btn != null) {
            Serach_Btn.onClick.AddListener (() => { Search_Click (); });
        }
        if (Back_Btn != null) {
            Back_Btn.onClick.AddListener (() => { Back_Click (); });
        }
    }

    public override void Init () {

    }

    /// <summary>
    /// The data is cleared before the rebuild, so rows from the previous list don't stay behind;
    /// the scroller reuses the old cell views. The data has to be an AddNewQiFriendsVO.
    /// </summary>
    public override void SetData (object data) {

        // Guards against SetData arriving before Awake has created the list.
        if (AllData == null) {
            AllData = new SmallList<AddNewQiFriend.Data> ();
        }

        if (AllData.Count > 0) {
            dic.Clear ();
            AllData.Clear ();
        }
        // Any other body type makes the cast null, and reading qifriendlist from it then throws.
        AddNewQiFriendsVO tdata = data as AddNewQiFriendsVO;
        ReshAddNewQiFriendList (tdata.qifriendlist);
    }

    /// <summary>
    /// 改变当点击头部的时候
    /// </summary>
    /// <param name="name"></param>
    public void ReshTab (string name) {
        // 重置当前的数据
        RestOriginal (false);
        // RestOriginal(false) has already unstyled the old tab. A known name then records and
        // highlights the new tab; an unknown name leaves no tab highlighted.
        switch (name) {
            case NewQiFriendMediator.ALL_CLICK:
                CurrenTab = Mytab.ALL;
                RestOriginal (true);
                break;
            case NewQiFriendMediator.QCHOME_CLICK:
                CurrenTab = Mytab.QCHOME;
                RestOriginal (true);
                break;
            case NewQiFriendMediator.QFRIEND_CLICK:
                CurrenTab = Mytab.QFRIEND;
                RestOriginal (true);
                break;
            case NewQiFriendMediator.PASSENGERFLOW_CLICK:
                CurrenTab = Mytab.PASSENGERFLOW;
                RestOriginal (true);
                break;
        }
    }

    /// <summary>
    /// Styles the tab named by CurrenTab. Selected means a 28-point label, a highlight colour and
    /// the second child (the indicator) shown. Unselected means 24 points, a muted colour and the
    /// indicator hidden. Colours are given as 0-255 values and divided by 255, so (0, 128, 131,
    /// 255) becomes about (0, 0.502, 0.514, 1).
    /// </summary>
    private void RestOriginal (bool Show) {
        switch (CurrenTab) {
            case Mytab.ALL:
                if (Show) {
                    All_Btn.transform.GetChild (0).GetComponent<Text> ().fontSize = 28;
                    All_Btn.transform.GetChild (0).GetComponent<Text> ().color = new Color (0, 128, 131, 255) / 255;
                    All_Btn.transform.GetChild (1).gameObject.SetActive (true);
                } else {
                    All_Btn.transform.GetChild (0).GetComponent<Text> ().fontSize = 24;
                    All_Btn.transform.GetChild (0).GetComponent<Text> ().color = new Color (101, 130, 127, 255) / 255;
                    All_Btn.transform.GetChild (1).gameObject.SetActive (false);
                }
                break;
            case Mytab.QFRIEND:
                if (Show) {
                    Qfriend_Btn.transform.GetChild (0).GetComponent<Text> ().fontSize = 28;
                    Qfriend_Btn.transform.GetChild (0).GetComponent<Text> ().color = new Color (0, 128, 131, 255) / 255;
                    Qfriend_Btn.transform.GetChild (1).gameObject.SetActive (true);
                } else {
                    Qfriend_Btn.transform.GetChild (0).GetComponent<Text> ().fontSize = 24;
                    Qfriend_Btn.transform.GetChild (0).GetComponent<Text> ().color = new Color (101, 130, 127, 255) / 255;
                    Qfriend_Btn.transform.GetChild (1).gameObject.SetActive (false);
                }
                break;
            case Mytab.PASSENGERFLOW:
                if (Show) {
                    Passengerflow_Btn.transform.GetChild (0).GetComponent<Text> ().fontSize = 28;
                    Passengerflow_Btn.transform.GetChild (0).GetComponent<Text> ().color = new Color (0, 128, 131, 255) / 255;
                    Passengerflow_Btn.transform.GetChild (1).gameObject.SetActive (true);
                } else {
                    Passengerflow_Btn.transform.GetChild (0).GetComponent<Text> ().fontSize = 24;
                    Passengerflow_Btn.transform.GetChild (0).GetComponent<Text> ().color = new Color (101, 130, 127, 255) / 255;
                    Passengerflow_Btn.transform.GetChild (1).gameObject.SetActive (false);
                }
                break;
            case Mytab.QCHOME:
                if (Show) {
                    Qhome_Btn.transform.GetChild (0).GetComponent<Text> ().fontSize = 28;
                    Qhome_Btn.transform.GetChild (0).GetComponent<Text> ().color = new Color (0, 128, 131, 255) / 255;
                    Qhome_Btn.transform.GetChild (1).gameObject.SetActive (true);
                } else {
                    Qhome_Btn.transform.GetChild (0).GetComponent<Text> ().fontSize = 24;
                    Qhome_Btn.transform.GetChild (0).GetComponent<Text> ().color = new Color (101, 130, 127, 255) / 255;
                    Qhome_Btn.transform.GetChild (1).gameObject.SetActive (false);
                }
                break;
        }
    }

    #region EnhancedScroll

    /// <summary>
    /// Every row, including headers and the footer, counts as one cell.
    /// </summary>
    public int GetNumberOfCells (EnhancedScroller scroller) {
        return AllData.Count;
    }

    /// <summary>
    /// Heights by row type: 133 for a request, 36.9 for a time header and 65.2 for the footer; any
    /// other type gets 0.
    /// </summary>
    public float GetCellViewSize (EnhancedScroller scroller, int dataIndex) {
        float valu = 0;
        if (AllData[dataIndex] is AddNewQiFriend.AddNewQiFriendData) {
            valu = 133;
        }

        if (AllData[dataIndex] is AddNewQiFriend.TimeShowData) {
            valu = 36.9f;
        }

        if (AllData[dataIndex] is AddNewQiFriend.FloorData) {
            valu = 65.2f;
        }

        return valu;
    }

    /// <summary>
    /// Rows that are neither requests nor time headers are treated as the footer. The recycled view
    /// gets the row's data, and dic then maps that data to the view now showing it.
    /// </summary>
    public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex) {
        AddNewQiFriend.Item cellview;

        if (AllData[dataIndex] is AddNewQiFriend.AddNewQiFriendData) {
            cellview = scroller.GetCellView (QiFriendPrefab) as AddNewQiFriend.NewQiFriendItem;
            cellview.name = "AddNewQiFriend";
        } else if (AllData[dataIndex] is AddNewQiFriend.TimeShowData) {
            cellview = scroller.GetCellView (NewFriendTimePrefab) as AddNewQiFriend.TimeShowItem;
            cellview.name = "TimeShow";
        } else {
            cellview = scroller.GetCellView (FooterPrefab) as AddNewQiFriend.FloorItem;
            cellview.name = "Floor";
        }

        cellview.SetData (AllData[dataIndex]);
        dic[AllData[dataIndex]] = cellview;
        return cellview;
    }

    #endregion

    /// <summary>
    /// 加载我的琦友请求信息。
    /// </summary>
    private void ReshAddNewQiFriendList (System.Collections.Generic.List<QiFriend> qiFriendlist) {
        // An empty list skips the rows and headers, but the footer below is still added.
        if (qiFriendlist.Count != 0) {
            int n = 0;
            // Adds every entry but the last. n records the index of the entry that starts a new
            // contractTime, and keeps only the last such change point.
            for (int i = 0; i < qiFriendlist.Count - 1; i++) {
                AllData.Add (new AddNewQiFriend.AddNewQiFriendData (qiFriendlist[i].content, qiFriendlist[i].avatar, qiFriendlist[i].nickName, qiFriendlist[i].id, qiFriendlist[i].tableID, qiFriendlist[i].BeLongApp, qiFriendlist[i].StateofAdd, Accept_Click));
                if (qiFriendlist[i].contractTime != qiFriendlist[i + 1].contractTime) {
                    n = i + 1;
                }
            }
            AllData.Add (new AddNewQiFriend.AddNewQiFriendData (qiFriendlist[qiFriendlist.Count - 1].content, qiFriendlist[qiFriendlist.Count - 1].avatar, qiFriendlist[qiFriendlist.Count - 1].nickName, qiFriendlist[qiFriendlist.Count - 1].id, qiFriendlist[qiFriendlist.Count - 1].tableID, qiFriendlist[qiFriendlist.Count - 1].BeLongApp, qiFriendlist[qiFriendlist.Count - 1].StateofAdd, Accept_Click));
            // The first header goes at 0, which shifts every entry by one; that is why the second
            // header is inserted at n + 1. Example with times A, A, B: n = 2, so the rows become
            // header A, f0, f1, header B, f2, then the footer.
            AllData.Insert (new AddNewQiFriend.TimeShowData (qiFriendlist[0].contractTime), 0);
            if (n != 0) {
                AllData.Insert (new AddNewQiFriend.TimeShowData (qiFriendlist[n].contractTime), n + 1);
            }
        }
        // The footer always closes the list. ReloadData then asks the delegate methods for the new
        // count and cells.
        AllData.Add (new AddNewQiFriend.FloorData ());
        Scroller.ReloadData ();
    }

    #region Button事件

    /// <summary>
    /// These handlers dispatch the same constants that NewQiFriendMediator lists as interests, with
    /// the mediator's NAME as the type.
    /// </summary>
    private void All_Click () {
        QCMessageManager.instance.Dispatch (NewQiFriendMediator.ALL_CLICK, null, NewQiFriendMediator.NAME);
    }

    private void Qfriend_Click () {
        QCMessageManager.instance.Dispatch (NewQiFriendMediator.QFRIEND_CLICK, null, NewQiFriendMediator.NAME);
    }

    private void Passengerflow_Click () {
        QCMessageManager.instance.Dispatch (NewQiFriendMediator.PASSENGERFLOW_CLICK, null, NewQiFriendMediator.NAME);
    }

    private void Qhome_Click () {
        QCMessageManager.instance.Dispatch (NewQiFriendMediator.QCHOME_CLICK, null, NewQiFriendMediator.NAME);
    }

    private void Search_Click () {
        QCMessageManager.instance.Dispatch (NewQiFriendMediator.SEARCH_CLICK, null, NewQiFriendMediator.NAME);
    }

    private void Back_Click () {
        QCMessageManager.instance.Dispatch (NewQiFriendMediator.BACK_CLICK, null, NewQiFriendMediator.NAME);
    }

    /// <summary>
    /// Passed into every request row; the row calls it with its id string.
    /// </summary>
    private void Accept_Click (string id) {
        QCMessageManager.instance.Dispatch (NewQiFriendMediator.ACCEPT_CLICK, id, NewQiFriendMediator.NAME);
    }
    #endregion
}
