/*
 * Shows the user's orders as a growing scroll list and turns taps on its cells into notifications
 * for MyPlanMediator. Init clears the list and asks AppProxy for the first nine orders. Each page
 * that later arrives through SetData is appended as MyPlan.HouseData entries, and the scroller is
 * reloaded. When the scroller draws the last entry, the page dispatches UPDATEPAGE to request
 * more. The counters lastcount, nowcount and Count stop both the reload and that request from
 * repeating needlessly.
 */
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core;
using System;

public class MyPlanPage : UIViewBase, IEnhancedScrollerDelegate
{
    public const string NAME = "MyPlan";

    private Button Back_Btn;      

    /// <summary>
    /// Backing list for the scroller; every index the scroller asks about is looked up here.
    /// </summary>
    private SmallList<MyPlan.Data> AllData;

    //最后添加的数据长度
    private int lastcount;

    //最新全部数据长度
    private int nowcount;

    //加载点   
    private EnhancedScroller Scroller;

    private EnhancedScrollerCellView HouseCell;

    private EnhancedScrollerCellView FloorCell;

    //panel加载
    private GameObject HousePfb;

    //panel加载
    private GameObject FloorPfb;

    //记录总项
    private int Count;

    /// <summary>
    /// Only setBool changes this, and only to false; nothing in this class sets it back to true.
    /// </summary>
    public bool flag = true;

    public MyPlanPage() { }

    public void Awake()
    {
        // The list is created here rather than in Init because Rest, called from Init, SetData and
        // Back_Click, clears it and needs it to exist.
        AllData = new SmallList<MyPlan.Data>();

        Scroller = transform.Find("Down/Viewport").GetComponent<EnhancedScroller>();

        Back_Btn = transform.Find("Over/Back").GetComponent<Button>();

        HousePfb = QCResourceManager.Load("Prefabs/MyPlan/House");

        FloorPfb = QCResourceManager.Load("Prefabs/MyPlan/Floor");

        // The two prefabs are loaded once. Their cell view components act as the templates that
        // GetCellView asks the scroller to recycle.
        HouseCell = HousePfb.GetComponent<EnhancedScrollerCellView>();

        FloorCell = FloorPfb.GetComponent<EnhancedScrollerCellView>();
 
    }
    public void Start()
    {
        // The delegate is set in Start, after Awake has created AllData, so the scroller's size
        // and cell callbacks never see a missing list.
        Scroller.Delegate = this;
        if (Back_Btn != null)
        {
            Back_Btn.onClick.AddListener(new UnityEngine.Events.UnityAction(() => {
                Back_Click();
            }));
        }
    }

    public override void Init()
    {
        // The list is cleared before the request so that the reply counts as a first page. Paging
        // starts at 1 with 9 orders per page.
        Rest();
        SendOrdersVO a = new SendOrdersVO();
        a.pageNo = 1;
        a.pageSize = 9;
        AppProxy.instance.Send_Orders(a);
    }

    public void setBool(string boo)
    {
        // Any text other than "false" leaves flag unchanged.
        if (boo == "false")
        {
            flag = false;
        }
    }
    public override void SetData(object data)
    {
        if (data == null)
        {
            // A null body empties the list and reloads the scroller with zero cells. OnDisable
            // relies on this, so a hidden page keeps no old orders.
            Rest();
            Scroller.ReloadData(0, true);
        }
        else
        {
            LocalMyPlanOrders myworkorder = data as LocalMyPlanOrders;
            ReshScroviewContent(myworkorder);
        }
    }

    public void OnDisable()
    {
        SetData(null);
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return AllData.Count;
    }

    public void ReshItemDownState(object data)
    {
        // The body must be a MyPlan.HouseData whose item is bound to a cell. Only that cell's
        // state display is refreshed; the scroller is not reloaded.
        MyPlan.HouseData datas = data as MyPlan.HouseData;
        DebugConsole.Log(datas.orderNo);
        datas.item.ReshState(datas.orderStatus);

    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // House rows are 251 units tall and floor rows 65.2. Any other entry type gets 0.
        float h = 0;
        if ((AllData[dataIndex]) is MyPlan.HouseData)
        {
            h = 251.0f;
        }
        else if (AllData[dataIndex] is MyPlan.FloorData)
        {
            h = 65.2f;
        }
        return h;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // Drawing the last index requests another page, but only when the list has grown since the
        // last request. With 9 orders, drawing index 8 sets Count to 9 and dispatches UPDATEPAGE
        // once. Redrawing index 8 does nothing until a later page raises the list to 18. An empty
        // reply leaves the list unchanged, so paging stops.
        if ((dataIndex == AllData.Count - 1) && (Count < AllData.Count))
        {
            Count = AllData.Count;
            ScrollerToDown();
        }
        
        MyPlan.Item cellview;

        // Any entry that is not HouseData is drawn with the floor template.
        if (AllData[dataIndex] is MyPlan.HouseData)
        {
            cellview = scroller.GetCellView(HouseCell) as MyPlan.HouseItem;
            cellview.name = "House";
        }
        else
        {
            cellview = scroller.GetCellView(FloorCell) as MyPlan.FloorItem;
            cellview.name = "Floor";
        }     

        cellview.SetData(AllData[dataIndex]);

        return cellview;
    }

    private void ReshScroviewContent(LocalMyPlanOrders order)
    {
        // nowcount totals the orders received since the last reset, and lastcount trails it by one
        // reply. First page of 9: nowcount 9 and lastcount 0, so the scroller reloads from the
        // start. Second page of 9: 18 differs from 9, so it reloads in place and keeps the scroll
        // position. An empty reply leaves both at 18 and skips the reload.
        nowcount += order.orderslist.Count;

        List<Order> datas = order.orderslist;

        for (int i = 0; i < datas.Count; i++)
        {
            // Each entry carries this page's handlers, so taps on its cell come back to
            // House_Click and State_Click.
            AllData.Add(new MyPlan.HouseData(
                datas[i].area,
                datas[i].houseId,
                datas[i].userUploadUrl,
                datas[i].orderId,
                datas[i].orderNo,
                datas[i].orderStatus,
                datas[i].payAmount,
                datas[i].roomNum,
                datas[i].villageName,
                datas[i].housePicUrl,
                datas[i].orderType,
            this.House_Click,
            this.State_Click));

        }

        if (lastcount == 0)
        {
            Scroller.ReloadData(0, true);
        }
        else if (lastcount != nowcount)
        {
            Scroller.ReloadDataInPosition(Scroller.ScrollPosition, false);
        }

        lastcount += order.orderslist.Count;

    }
    /// <summary>
    /// 重置
    /// </summary>
    private void Rest()
    {
        // Zeroing the counters along with the list makes the next appended page count as a first
        // page. It also lets GetCellView request paging again.
        lastcount = 0;
        nowcount = 0;
        Count = 0;
        AllData.Clear();
    }

    //返回
    private void Back_Click()
    {
        Rest();
        QCMessageManager.instance.Dispatch(MyPlanMediator.BACK, null, MyPlanMediator.NAME);

    }

    //点击选择房子
    private void House_Click(MyPlan.HouseData data)
    {
        QCMessageManager.instance.Dispatch(MyPlanMediator.SELECTHOUSE, data, MyPlanMediator.NAME);
    }

    //点击状态栏
    private void State_Click(MyPlan.HouseData data)
    {
        // Status -1 dispatches UPLOAD and 0 dispatches PAY; 3 and 6 both dispatch DOWNLOAD. Codes
        // 1 and 2, and any other code, ignore the tap.
        switch (data.orderStatus)
        {
            case -1://去上传
                QCMessageManager.instance.Dispatch(MyPlanMediator.UPLOAD, data, MyPlanMediator.NAME);
                break;
            case 0://去支付
                QCMessageManager.instance.Dispatch(MyPlanMediator.PAY, data, MyPlanMediator.NAME);

                break;
            case 1://准备下载
                break;
            case 2://准备完成
                break;
            case 3://可下载
                QCMessageManager.instance.Dispatch(MyPlanMediator.DOWNLOAD, data, MyPlanMediator.NAME);
                break;
            case 6://下载失败
                QCMessageManager.instance.Dispatch(MyPlanMediator.DOWNLOAD, data, MyPlanMediator.NAME);
                break;
            default:
                break;
        }
    }
    private void ScrollerToDown()
    {
        // Only the event is sent; no page number is kept or passed from this class.
        QCMessageManager.instance.Dispatch(MyPlanMediator.UPDATEPAGE, null, MyPlanMediator.NAME);
    }
}
