/*
 * Shows the user's collected records in a scrolling list, three to a row, and sends taps out as
 * named messages through the message manager. SetData wraps each record with the long-press,
 * delete and select callbacks, keeps it in a flat list and groups it into rows. Filtering and
 * deleting rebuild the rows from the flat list and reload the scroller at its current position.
 * The scroller calls back here for row count, height and cells, and the cell prefab is chosen by
 * row size.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;
using RALNOZA.Core.Manager;
///基础类：UIViewBase
///类名：FourDCollectionPage.cs

public class FourDCollectionPage : UIViewBase, IEnhancedScrollerDelegate {

	//继续绑定的View名
	public new const string NAME = "FourDCollection";

    public Button BackBtn;
    public InputField Select4D;
    public Button Close;
    private Button Mask_Btn;

    /// <summary>
    /// Item whose delete mask is shown; ReshDelete sets it and ReshMask reads it.
    /// </summary>
    private FourDCollection.QCItem CurrentItem;
    /// <summary>
    /// Rows for the scroller, each holding one to three records in flat-list order.
    /// </summary>
    public SmallList<List<FourDCollection.Data>> AllData;
    /// <summary>
    /// Every loaded record, unfiltered; rows are rebuilt from it on delete and filter.
    /// </summary>
    public List<FourDCollection.FourDCollectionData> TotalData;
    public EnhancedScroller Scroller;
    private EnhancedScrollerCellView OneCell, TwoCell, ThreeCell;

    //初始化引用，创建组件
    public void Awake()
	{
        AllData = new SmallList<List<FourDCollection.Data>>();
        TotalData = new List<FourDCollection.FourDCollectionData>();
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtn);
        }
        Mask_Btn = transform.Find("Mask").GetComponent<Button>();
        if (Mask_Btn != null)
        {
            Mask_Btn.onClick.AddListener(Mask_Click);
        }
        Close = transform.Find("Center/InputField/Close").GetComponent<Button>();
        if (Close != null)
        {
            Close.onClick.AddListener(Close_Click);
        }
        Select4D = transform.Find("Center/InputField").GetComponent<InputField>();
        if (Select4D != null)
        {
            Select4D.onEndEdit.AddListener(OnSelect4D);
        }
        Scroller = transform.Find("Center/ContentHouse/QCList").GetComponent<EnhancedScroller>();
        // Prefabs for rows of one, two and three items, used by the scroller as templates for
        // recycled cells.
        OneCell = RALNOZA.Core.Manager.Resource.QCResourceManager.Load("Prefabs/FourDCollection/OneItem").GetComponent<EnhancedScrollerCellView>();
        TwoCell = RALNOZA.Core.Manager.Resource.QCResourceManager.Load("Prefabs/FourDCollection/TwoItem").GetComponent<EnhancedScrollerCellView>();
        ThreeCell = RALNOZA.Core.Manager.Resource.QCResourceManager.Load("Prefabs/FourDCollection/ThreeItem").GetComponent<EnhancedScrollerCellView>();
    }

    public void ReshDelete(object item)
    {
        var Datas = item as FourDCollection.QCItem;
        CurrentItem = Datas;
        Mask_Btn.gameObject.SetActive(true);
    }
    /// <summary>
    /// Expects ReshDelete to have stored an item first, because CurrentItem is used without a
    /// check.
    /// </summary>
    public void ReshMask()
    {
        Mask_Btn.gameObject.SetActive(false);
        CurrentItem.SetActiveMaskUI(false);
    }
    /// <summary>
    /// Removes the record with the given id and regroups the rest, so five remaining records give
    /// rows of three and two. The grouping uses every record, so any active title filter is not
    /// applied again.
    /// </summary>
    public void DeleteCollectionFourD(string id)
    {
        var Data = TotalData.Find(data => data.shareRecordId.Equals(id));
        TotalData.Remove(Data);
        AllData.Clear();
        List<FourDCollection.Data> Ds = null;
        for (int i = 0; i < TotalData.Count; i++)
        {
            int j = i % 3;
            if (j == 0)
            {
                Ds = new List<FourDCollection.Data>();
                AllData.Add(Ds);
            }
            Ds.Add(TotalData[i]);

        }
        Scroller.ReloadDataInPosition(Scroller.ScrollPosition);
    }
    private void Close_Click()
    {
        // An empty string is contained in every title, so this restores the full list before
        // clearing the field.
        SelectFourD(string.Empty); Select4D.text = string.Empty;
    }
    /// <summary>
    /// Keeps records whose title contains the text (a case-sensitive ordinal match), then groups
    /// them three per row the same way a delete does.
    /// </summary>
    public void SelectFourD(string info)
    {
        List<FourDCollection.FourDCollectionData> Datas = new List<FourDCollection.FourDCollectionData>();
        Datas.Clear();
        for (int i = 0; i < TotalData.Count; i++)
        {
            if (TotalData[i].title.Contains(info))
            {
                Datas.Add(TotalData[i]);
            }
        }
        AllData.Clear();
        List<FourDCollection.Data> Ds = null;
        for (int i = 0; i < Datas.Count; i++)
        {
            if (Datas.Count == 0) break;
            int j = i % 3;
            if (j == 0)
            {
                Ds = new List<FourDCollection.Data>();
                AllData.Add(Ds);
            }
            Ds.Add(Datas[i]);

        }
        Scroller.ReloadDataInPosition(Scroller.ScrollPosition);
    }
    private void OnBackBtn()
    {
        QCMessageManager.instance.Dispatch("fourdcollection_back_click");
    }

    private void OnSelect4D(string arg0)
    {
        QCMessageManager.instance.Dispatch("fourdcollection_select4d_click", arg0);
    }
    private void Long_Press(FourDCollection.QCItem obj)
    {
        QCMessageManager.instance.Dispatch("fourdcollection_long_press_clic", obj);
    }
    private void Mask_Click()
    {
        DebugConsole.Log("点击遮罩了");
        QCMessageManager.instance.Dispatch("fourdcollection_mask_click");
    }
    private void Delete_Click(string id)
    {
        DebugConsole.Log("删除了   " + id);
        // The mask message goes out first so the overlay is hidden before the delete request is
        // sent.
        QCMessageManager.instance.Dispatch("fourdcollection_mask_click");
        QCMessageManager.instance.Dispatch("fourdcollection_long_delect_click", id);
    }
    private void Select_Click(FourDCollection.FourDCollectionData data)
    {
        QCMessageManager.instance.Dispatch("fourdcollection_select_click", data);
    }
    // Use this for initialization
    public void Start () {
        // The scroller asks this page for counts and cells only after Delegate is set.
        Scroller.Delegate = this;
	}

    public override void Init()
    {
        //界面的初始化
    }

	public override void SetData(object data)
	{
        //初始化数据
        BackGetMyFourdVO allRecordVO = data as BackGetMyFourdVO;
        // Expects a BackGetMyFourdVO; any other type gives null here, and the loop below then
        // fails on it.
        ReshListView(allRecordVO);
	}

    /// <summary>
    /// Appends to AllData and TotalData without clearing them, so the rows continue from whatever
    /// was loaded before.
    /// </summary>
    private void ReshListView(BackGetMyFourdVO datas)
    {

        List<FourDCollection.Data> Ds = null;

        for (int i = 0; i < datas.records.Count; i++)
        {
            // The index modulo three starts a new row at 0, 3 and 6, so seven records give rows of
            // three, three and one.
            int j = i % 3;
            if (j == 0)
            {
                Ds = new List<FourDCollection.Data>();
                AllData.Add(Ds);
            }
            FourDCollection.FourDCollectionData data
                = new FourDCollection.FourDCollectionData(datas.records[i], Long_Press, Delete_Click, Select_Click);
            Ds.Add(data);
            TotalData.Add(data);
        }
        Scroller.ReloadData();

    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return AllData.Count;
    }
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Every row has the same fixed height.
        return 470;
    }
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        DebugConsole.Log(AllData.Count + "///" + dataIndex);
        FourDCollection.Item oneItem = null;
        // The prefab follows the row's record count, and a row always holds one to three records.
        if (AllData[dataIndex].Count == 1)
        {

            oneItem = scroller.GetCellView(OneCell) as FourDCollection.OneItem;
            oneItem.name = "OneItem";
        }
        if (AllData[dataIndex].Count == 2)
        {
            oneItem = scroller.GetCellView(TwoCell) as FourDCollection.TwoItem;
            oneItem.name = "TwoItem";
        }
        if (AllData[dataIndex].Count == 3)
        {
            oneItem = scroller.GetCellView(ThreeCell) as FourDCollection.ThreeItem;
            oneItem.name = "ThreeItem";
        }
        HorizontalLayoutGroup HG = oneItem.GetComponent<HorizontalLayoutGroup>();
        // The spacing splits the page width left over after 732 units into two gaps; a width of
        // 1080 gives (1080 - 732) / 2 = 174.
        HG.spacing = (transform.GetComponent<RectTransform>().rect.size.x - 732) / 2;

        oneItem.SetData(AllData[dataIndex]);
        
        return oneItem;
    }
}         
