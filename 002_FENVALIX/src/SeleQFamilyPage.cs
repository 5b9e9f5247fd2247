/*
 * Shows the family message list in an EnhancedScroller and turns button taps into notifications
 * for SeleQFamilyMediator. Awake finds the buttons and scroller and loads the cell prefabs, then
 * Start registers this object as the scroller's delegate and hooks the taps. Init clears the list
 * through ENABLE_INIT and requests page 1. Replies arrive through SetData, which appends rows and
 * reloads the scroller. When the scroller asks for the last row, the page dispatches UPDATEPAGE
 * once per list length so another page can be fetched.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using DG.Tweening;
using Object = UnityEngine.Object;
using UnityEngine.EventSystems;

using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;

using Newtonsoft.Json;

using PureMVC.Patterns;

using EnhancedUI;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// 家庭消息界面视图
/// </summary>
public class SeleQFamilyPage : UIViewBase, EnhancedUI.EnhancedScroller.IEnhancedScrollerDelegate
{
    /// <summary>
    /// 界面名称
    /// </summary>
    public new const string NAME = "SeleQFamily";
    #region 组件
    private Button QMerchant_Btn;//稿件
    private Button QHome_Btn;// 发现
    private Button QFriend_Btn; // 好友
    private Button FourD_Btn;// 4D包
    private Button TwoD_Btn;//二维码
    private Button QFamily_Btn;// 家庭
    private Button Back_Btn; // 返回
    /// <summary>
    /// List length at which the last UPDATEPAGE was dispatched; GetCellView compares it with
    /// AllData.Count so each length triggers only one request.
    /// </summary>
    private int Count;
    /// <summary>
    /// 列表
    /// </summary>
    private int nowcount;
    /// <summary>
    /// AllData.Count after the previous reply; 0 marks the next reply as a first page, which gets a
    /// full reload.
    /// </summary>
    private int lastcount;
    /// <summary>
    /// Rows shown by the scroller, in arrival order; GetNumberOfCells and GetCellView both read it.
    /// </summary>
    private SmallList<SeleQFamily.Data> AllData;

    /// <summary>
    /// 列表对象
    /// </summary>
    private EnhancedUI.EnhancedScroller.EnhancedScroller Scroller;
    /// <summary>
    /// 推荐好友格子
    /// </summary>
    private EnhancedScrollerCellView RecommendCell;
    /// <summary>
    /// 系统消息格子
    /// </summary>
    private EnhancedUI.EnhancedScroller.EnhancedScrollerCellView SysTemMessageCell;
    #endregion

    public SeleQFamilyPage()
    {
    }

    /// <summary>
    /// 在此页面做初始化取名校对的操作
    /// </summary>
    public void Awake()
    {
        // Children are found by fixed paths under this object, so renaming them in the prefab
        // breaks these lookups.
        QMerchant_Btn = transform.Find("MyTab/QMerchant").GetComponent<Button>();
        QHome_Btn = transform.Find("MyTab/QHome").GetComponent<Button>();
        QFriend_Btn = transform.Find("MyTab/QFriend").GetComponent<Button>();
        FourD_Btn = transform.Find("MyTab/FourD").GetComponent<Button>();
        TwoD_Btn = transform.Find("MyTab/TwoD").GetComponent<Button>();
        QFamily_Btn = transform.Find("MyTab/QFamily").GetComponent<Button>();

        Back_Btn = transform.Find("Over/Back").GetComponent<Button>();
        AllData = new SmallList<SeleQFamily.Data>();
        Scroller = transform.Find("MessageList/List").GetComponent<EnhancedScroller>();
        RecommendCell =
            QCResourceManager.Load("Prefabs/SeleQFamily/SelectRecommendItem")
                .GetComponent<EnhancedScrollerCellView>();
        SysTemMessageCell =
           QCResourceManager.Load("Prefabs/SeleQFamily/SelectSysTemMessageItem")
                .GetComponent<EnhancedScrollerCellView>();
    }

    public void Start()
    {

        // Set in Start, not Awake; Unity runs Awake first, so Scroller is already found here.
        Scroller.Delegate = this;

        // Each listener is added only when its button was found.
        if (QMerchant_Btn != null)
        {
            QMerchant_Btn.onClick.AddListener(delegate {

                QMerchant_Click();
            });
        }
        if (QHome_Btn != null)
        {
            QHome_Btn.onClick.AddListener(delegate {
                QHome_Click();
            });
        }
        if (QFriend_Btn != null)
        {
            QFriend_Btn.onClick.AddListener(delegate {
                QFriend_Click();
            });
        }

        if (FourD_Btn != null)
        {
            FourD_Btn.onClick.AddListener(delegate {
                FourD_Click();
            });
        }
        if (TwoD_Btn != null)
        {
            TwoD_Btn.onClick.AddListener(delegate {
                TwoD_Click();
            });
        }
        if (QFamily_Btn != null)
        {
            QFamily_Btn.onClick.AddListener(delegate {
                QFamily_Click();
            });
        }

        if (Back_Btn != null)
        {
            Back_Btn.onClick.AddListener(() =>
            {
                Back_Click();
            });
        }

      
    }

    /// <summary>
    /// 初始化发送获取数据请求
    /// </summary>
    public override void Init()
    {
       // Dispatched before the request so the mediator clears the list and counters before the
       // page-1 reply is handled.
       QCMessageManager.instance.Dispatch(SeleQFamilyMediator.ENABLE_INIT, null, SeleQFamilyMediator.NAME);

        SendFamilyVO vo = new SendFamilyVO();

        vo.pageNo = 1;
        vo.pageSize = 12;

        AppProxy.instance.Send_FamilyMessage(vo);
    }

    public int GetNumberOfCells(EnhancedUI.EnhancedScroller.EnhancedScroller scroller)
    {
        return AllData.Count;
    }

    public float GetCellViewSize(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex)
    {

        // Every row has the same height of 90, whatever its data.
        return 90;
    }

    public EnhancedUI.EnhancedScroller.EnhancedScrollerCellView GetCellView(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // When the scroller asks for the last row and the list has grown since the last request,
        // one UPDATEPAGE is sent. With 12 rows and Count 0, asking for row 11 sets Count to 12;
        // once a reply brings the list to 24 rows, row 23 triggers the next request. If a reply
        // adds nothing, Count already equals the length and no request follows.
        if (dataIndex == AllData.Count - 1)
        {
            if (Count < AllData.Count)
            {

                Count = AllData.Count;
                ScrollerToDown();
            }

        }

        SeleQFamily.Item cellView = null;

        // System message rows take a recycled cell built from the SysTemMessageCell prefab.
        if (AllData[dataIndex] is SeleQFamily.SysTemMessageData)
        {
            cellView = (scroller.GetCellView(SysTemMessageCell)) as SeleQFamily.SysTemItem;
            cellView.name = "SysTem";
        }

        cellView.SetData(AllData[dataIndex]);

        return cellView;
    }

    public override void SetData(object data)
    {

        // Null means reset: the rows and all counters are cleared and the scroller redraws empty.
        if (data == null)
        {
            RestData();
            Scroller.ReloadData();
        }
        else
        {
            // Any other object is treated as a server reply of type BackFamilyMessageVO.
            BackFamilyMessageVO vo = data as BackFamilyMessageVO;

            ReshFamilyListView(vo);
        }

    }

    /// <summary>
    /// 重置列表数据
    /// </summary>
    private void RestData()
    {
        AllData.Clear();

        lastcount = 0;

        nowcount = 0;

        Count = 0;

       


    }


    private void ReshFamilyListView(BackFamilyMessageVO vo)
    {

        // Records are appended after earlier pages, so the list grows across pages until
        // SetData(null) clears it.
        for (int i = 0; i < vo.records.Count; i++)
        {

            AllData.Add(new SeleQFamily.SysTemMessageData(vo.records[i]));

        }
       
        nowcount = AllData.Count;

        // A first page rebuilds the scroller from the top, and later pages reload in place so the
        // scroll position is kept. Example: 12 rows then 8 more gives lastcount 12 and nowcount
        // 20, so ReloadDataInPosition runs; an empty later reply leaves both at 20 and skips the
        // reload.
        if (lastcount == 0)
        {

            Scroller.ReloadData();
        }
        else
        {

            if (lastcount != nowcount)
            {
                Scroller.ReloadDataInPosition(Scroller.ScrollPosition, false);
            }

        }

        lastcount = AllData.Count;



    }


 
    /// <summary>
    /// Each tap handler dispatches its mediator constant with a null body and
    /// SeleQFamilyMediator.NAME as type.
    /// </summary>
    private void QMerchant_Click()
    {
        QCMessageManager.instance.Dispatch(SeleQFamilyMediator.QMERCHANT_CLICK, null, SeleQFamilyMediator.NAME);
    }
    private void QHome_Click()
    {
        QCMessageManager.instance.Dispatch(SeleQFamilyMediator.QHOME_CLICK, null, SeleQFamilyMediator.NAME);
    }
    private void QFriend_Click()
    {
        QCMessageManager.instance.Dispatch(SeleQFamilyMediator.QFRIEND_CLICK, null, SeleQFamilyMediator.NAME);
    }
    private void FourD_Click()
    {
        QCMessageManager.instance.Dispatch(SeleQFamilyMediator.FOURD_CLICK, null, SeleQFamilyMediator.NAME);
    }

    private void TwoD_Click()
    {
        QCMessageManager.instance.Dispatch(SeleQFamilyMediator.TWOD_CLICK, null, SeleQFamilyMediator.NAME);
    }
    private void QFamily_Click()
    {
        QCMessageManager.instance.Dispatch(SeleQFamilyMediator.QFAMILY_CLICK, null, SeleQFamilyMediator.NAME);
    }



    /// <summary>
    /// Asks the mediator for the next page; called only from GetCellView.
    /// </summary>
    private void ScrollerToDown()
    {
        QCMessageManager.instance.Dispatch(SeleQFamilyMediator.UPDATEPAGE, null, SeleQFamilyMediator.NAME);
    }

    private void Back_Click()
    {
        QCMessageManager.instance.Dispatch(SeleQFamilyMediator.BACK_CLICK, null, SeleQFamilyMediator.NAME);
    }


}
