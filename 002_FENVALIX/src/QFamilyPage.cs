/*
 * Shows the family message list in an EnhancedScroller and supplies its rows as the scroller's
 * delegate. The tab buttons and the paging trigger dispatch mediator constants through
 * QCMessageManager. Pages of records come back through SetData, are wrapped as SysTemMessageData
 * and are appended to AllData. Init clears the list through the enable-init message and requests
 * page 1 of 12 rows. Showing the last row asks once for the next page, and the counters decide
 * whether a reload keeps the scroll position.
 */
using System;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using QFamily;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;


    public class QFamilyPage
        : UIViewBase
        , IEnhancedScrollerDelegate
    {
        public const string NAME = "QFamily";



        private Button QMerchant_Btn;
        private Button QHome_Btn;
        private Button QFriend_Btn;

        private Button FourD_Btn;
        private Button TwoD_Btn;
        private Button QFamily_Btn;

        /// <summary>
        /// AllData.Count at the time the next page was last requested; the next request waits until
        /// the list has grown past it.
        /// </summary>
        private int Count = 0;
        /// <summary>
        /// nowcount and lastcount hold the list size after and before an append, so
        /// ReshFamilyListView can tell a first load from a later page.
        /// </summary>
        private int nowcount = 0;
        private int lastcount = 0;

        private SmallList<Data> AllData;
        private EnhancedScroller Scroller;
         private EnhancedScrollerCellView RecommendCell;
        private EnhancedScrollerCellView SysTemMessageCell;

    public void Awake()
        {
            QMerchant_Btn = transform.Find("MyTab/QMerchant").GetComponent<Button>();
            QHome_Btn = transform.Find("MyTab/QHome").GetComponent<Button>();
            QFriend_Btn = transform.Find("MyTab/QFriend").GetComponent<Button>();
            FourD_Btn = transform.Find("MyTab/FourD").GetComponent<Button>();
            TwoD_Btn = transform.Find("MyTab/TwoD").GetComponent<Button>();
            QFamily_Btn = transform.Find("MyTab/QFamily").GetComponent<Button>();

            AllData = new SmallList<Data>();

            Scroller = transform.Find("MessageList/List").GetComponent<EnhancedScroller>();
            RecommendCell = QCResourceManager.Load("Prefabs/QFamily/RecommendItem").GetComponent<EnhancedScrollerCellView>();
            SysTemMessageCell = QCResourceManager.Load("Prefabs/QFamily/SysTemMessageItem").GetComponent<EnhancedScrollerCellView>();
        }

    /// <summary>
    /// The delegate is set in Start, after Awake has found the scroller and created AllData,
    /// because the scroller calls back into both.
    /// </summary>
    public void Start()
        {
            Scroller.Delegate = this;
            if( QMerchant_Btn != null)
            {
                QMerchant_Btn.onClick.AddListener(() =>{QMerchantClick();});
            }

            if( QHome_Btn != null)
            {
                QHome_Btn.onClick.AddListener(() =>{QHomeClick();});
            }

            if( QFriend_Btn != null)
            {
                QFriend_Btn.onClick.AddListener(() =>{QFriendClick();});
            }

            if(FourD_Btn != null)
            {
                FourD_Btn.onClick.AddListener(() =>{FourDClick();});
            }

            if(TwoD_Btn != null)
            {
                TwoD_Btn.onClick.AddListener(() => {TwoDClick();});
            }

            if(QFamily_Btn != null)
            {
                QFamily_Btn.onClick.AddListener(() => {QFamilyClick();});
            }

        
        }

        /// <summary>
        /// The request for page 1 with size 12 matches what QFamilyProxy.InitData sets, so the
        /// proxy's later page increments continue from this first page.
        /// </summary>
        public override void Init()
        {

            QCMessageManager.instance.Dispatch("QFamilyMediatorenable_init",null,QFamilyMediator.NAME);
            SendFamilyVO vo = new SendFamilyVO();
            vo.pageNo = 1;
            vo.pageSize = 12;
            AppProxy.instance.Send_FamilyMessage(vo);
        }

        #region Scroller Implements
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return AllData.Count;
        }

        /// <summary>
        /// Every row has the same height of 90.
        /// </summary>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
                return 90;
        }

        /// <summary>
        /// When the last row is built and Count is below the list size, Count catches up and the
        /// next page is requested. With 12 rows, building row 11 sets Count to 12 and asks for page
        /// 2, and building row 11 again does nothing. Once page 2 brings 24 rows, row 23 triggers
        /// page 3. A page with no records leaves the size unchanged, so no further request is made.
        /// </summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            if(dataIndex == AllData.Count - 1 && Count < AllData.Count)
            {
                    Count = AllData.Count;
                    ScrollerToDown();
            }

            Item cellView = null;
            // Only SysTemMessageData rows get a cell, which is taken from the scroller's recycle
            // pool for the system message prefab.
            if(AllData[dataIndex] is SysTemMessageData)
            {
                cellView = scroller.GetCellView(SysTemMessageCell) as SysTemItem;
                cellView.name = "SysTem";
            }

            cellView.SetData(AllData[dataIndex]);
            
            return cellView;

        }
        #endregion
        /// <summary>
        /// Null clears the list and the counters and reloads an empty scroller. Any other value is
        /// treated as a BackFamilyMessageVO page to append.
        /// </summary>
        public override void SetData(object data)
        {
            if(data == null)
            {
                RestData();
                Scroller.ReloadData();
            }
            else
            {
                BackFamilyMessageVO vo = data as BackFamilyMessageVO;
                ReshFamilyListView(vo);
            }
        }

        /// <summary>
        /// Zeroing the counters makes the next page take the full reload path and lets the last-row
        /// check request paging again.
        /// </summary>
        private void RestData()
        {
            AllData.Clear();
			lastcount = 0;
			nowcount = 0;
			Count = 0;
        }

        /// <summary>
        /// Appends the page's records in order. After a reset lastcount is 0, so the first page
        /// does a full reload. A later page that grows the list, say from 12 to 24, reloads at the
        /// current scroll position so the view does not jump, and an empty page causes no reload.
        /// </summary>
        private void ReshFamilyListView(BackFamilyMessageVO vo)
        {
            for(int i = 0;i < vo.records.Count;i++)
            {
                AllData.Add(new SysTemMessageData(vo.records[i])); 
            }

			nowcount = AllData.Count;
			if (lastcount == 0)
			{
				Scroller.ReloadData();
			}
			else if(lastcount != nowcount)
			{
				Scroller.ReloadDataInPosition(Scroller.ScrollPosition, false);
			}
			lastcount = AllData.Count;
        }

        private void QMerchantClick()
        {
            QCMessageManager.instance.Dispatch(QFamilyMediator.QMERCHANT_CLICK,null,QFamilyMediator.NAME);
        }

        private void QHomeClick()
        {
            QCMessageManager.instance.Dispatch(QFamilyMediator.QHOME_CLICK,null,QFamilyMediator.NAME);
        }

        private void QFriendClick()
        {
            QCMessageManager.instance.Dispatch(QFamilyMediator.QFRIEND_CLICK,null,QFamilyMediator.NAME);
        }

        private void FourDClick()
        {
            QCMessageManager.instance.Dispatch(QFamilyMediator.FOURD_CLICK,null,QFamilyMediator.NAME);
        }

        private void TwoDClick()
        {
            QCMessageManager.instance.Dispatch(QFamilyMediator.TWOD_CLICK,null,QFamilyMediator.NAME);
        }

        private void QFamilyClick()
        {
            QCMessageManager.instance.Dispatch(QFamilyMediator.QFAMILY_CLICK,null,QFamilyMediator.NAME);
        }

        /// <summary>
        /// Asks the mediator, and through it QFamilyCommand, to fetch the next page.
        /// </summary>
        private void ScrollerToDown()
        {
            QCMessageManager.instance.Dispatch(QFamilyMediator.UPDATEPAGE,null,QFamilyMediator.NAME);
        }



    }
