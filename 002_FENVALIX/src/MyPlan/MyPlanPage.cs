/*
 * Defines the records and cell views for the "My Plan" order list, which is built on
 * EnhancedScroller. HouseData holds one order's house details plus two callbacks, and FloorData
 * carries nothing. Item, an EnhancedScrollerCellView, is the shared cell base. FloorItem and
 * HouseItem set their cellIdentifier in Awake to "Floor" and "House", the same keys as the height
 * table in MyPlanCommand. HouseItem.SetData binds one HouseData to its widgets and links the
 * record back to the cell. It prefers a status saved in PlayerPrefsManager under the orderId, then
 * lets ReshState choose the button label, clickability and image source. Clicks on the image or
 * the status button hand the bound record to the record's callbacks.
 */
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using RALNOZA;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 我的计划页面
/// </summary>
namespace MyPlan
{
    /// <summary>
    /// 数据父类（HouseData,FloorData）
    /// </summary>
    public class Data
    {
        /// <summary>
        /// The common base lets Item.SetData accept either a house or a floor record.
        /// </summary>
        public Data()
        {
        }
    }
    /// <summary>
    /// 户型数据
    /// </summary>
    public class HouseData : Data
    {
        /// <summary>
        /// Shown with a "㎡" suffix by HouseItem.SetData.
        /// </summary>
        public double area;

        /// <summary>
        /// Passed as the view data when MyPlanCommand opens CommunityInfo, and as the body of the
        /// re-upload command.
        /// </summary>
        public string houseId;

        /// <summary>
        /// The image shown for the upload-stage statuses in ReshState.
        /// </summary>
        public string userUploadUrl;

        /// <summary>
        /// The key under which PlayerPrefsManager stores this order's last download status. It is
        /// also used for the download request and the payment commands.
        /// </summary>
        public string orderId;

        public string orderNo;

        /// <summary>
        /// Compared against HouseOrderStatus values. SetData may replace it with a saved value, and
        /// MyPlanCommand rewrites it as downloads and uploads progress.
        /// </summary>
        public int orderStatus;

        public double payAmount;

        /// <summary>
        /// Shown with a "居" suffix, for example 3 gives "3居".
        /// </summary>
        public int roomNum;

        public string villageName;

        /// <summary>
        /// The image shown for the download-stage statuses in ReshState.
        /// </summary>
        public string housePicUrl;

        /// <summary>
        /// Not set by the constructor. MyPlanCommand fills it from the upload response.
        /// </summary>
        public string picUrl;

        /// <summary>
        /// MyPlanCommand starts payment with "OrderStart" when this is 1 and with
        /// "OrderStartDownload" for any other value.
        /// </summary>
        public int orderType;

        /// <summary>
        /// Not set by the constructor. It holds the camera image bytes that MyPlanCommand stores
        /// before uploading.
        /// </summary>
        public byte[] imgData;

        /// <summary>
        /// The cell that last bound this record; it is set in HouseItem.SetData.
        /// </summary>
        public HouseItem item;
        /// <summary>
        /// 户型数据构造函数
        /// </summary>
        public HouseData(double _area, string _houseId, string _userUploadUrl, string _orderId, string _orderNo, int _orderStatus, double _payAmount, int _roomNum, string _villageName, string _housePicUrl, int _orderType, Action<HouseData> _houseevent, Action<HouseData> _stateevent)
        {
            // Copies every argument. picUrl, imgData and item are left at their defaults until
            // later steps fill them.
            area = _area;
            houseId = _houseId;
            userUploadUrl = _userUploadUrl;
            orderId = _orderId;
            orderNo = _orderNo;
            orderType = _orderType;
            orderStatus = _orderStatus;
            payAmount = _payAmount;
            roomNum = _roomNum;
            villageName = _villageName;
            housePicUrl = _housePicUrl;
            House_Event = _houseevent;
            State_Event = _stateevent;
        }
        /// <summary>
        /// 户型点击事件
        /// </summary>
        public Action<HouseData> House_Event;
        /// <summary>
        /// 状态点击
        /// </summary>
        public Action<HouseData> State_Event;
    }

    /// <summary>
    /// 楼层数据
    /// </summary>
    public class FloorData : Data
    {
        public FloorData()
        {
        }
    }
    /// <summary>
    /// 楼层item
    /// 
    /// 固定高度60
    /// </summary>
    public class FloorItem : Item
    {
        /// <summary>
        /// Floor rows have no widgets or data binding; only the identifier set in Awake
        /// distinguishes them.
        /// </summary>
        public FloorItem()
        {

        }
        private void Awake()
        {
            // The identifier "Floor" matches the 60-high entry in MyPlanCommand's height table.
            cellIdentifier = "Floor";
        }
    }
    /// <summary>
    /// 户型item
    /// 
    /// 固定高度700
    /// </summary>
    public class HouseItem : Item
    {
        /// <summary>
        /// 户型图片按钮点击
        /// </summary>
        Button HouseImage_Btn;
        /// <summary>
        /// 户型编号
        /// </summary>
        Text Number;
        /// <summary>
        /// 小区名称
        /// </summary>
        Text VillageName;
        /// <summary>
        /// 户型是几居
        /// </summary>
        Text Room;
        /// <summary>
        /// 户型面积
        /// </summary>
        Text Areo;
        /// <summary>
        /// 户型状态按钮
        /// </summary>
        Button Statae_Btn;
        Sprite sprite;
        /// <summary>
        /// 户型数据
        /// </summary>
        HouseData housedata;
        /// <summary>
        /// 状态点击
        /// </summary>
        Action<HouseData> State_Event;
        /// <summary>
        /// 户型点击
        /// </summary>
        Action<HouseData> House_Event;
        public HouseItem()
        {

        }

        private void Awake()
        {
            // Child names such as "Statas" and "Areo" are used as they appear in the cell's
            // hierarchy. Any missing child makes Awake throw.
            HouseImage_Btn = transform.Find("HouseImage").GetComponent<Button>();
            Number = transform.Find("Number").GetComponent<Text>();

            VillageName = transform.Find("VillageName").GetComponent<Text>();
            Room = transform.Find("Room").GetComponent<Text>();
            Areo = transform.Find("Areo").GetComponent<Text>();
            Statae_Btn = transform.Find("Statas").GetComponent<Button>();
            // The identifier "House" matches the 700-high entry in MyPlanCommand's height table.
            cellIdentifier = "House";
        }
        public override void SetData(Data data)
        {
            // The record must be a HouseData. Any other Data makes housedata null, and the next
            // line throws.
            housedata = data as HouseData;
            housedata.item = this;
            // A null callback keeps whatever callback this cell held from an earlier binding.
            if (housedata.House_Event != null)
            {
                House_Event = housedata.House_Event;
            }
            if (housedata.State_Event != null)
            {
                State_Event = housedata.State_Event;
            }
            Number.text = housedata.orderNo;
            VillageName.text = housedata.villageName;
            // A saved status overrides the server value and is written into the record itself. For
            // example, an order whose download failed stays DownFail after the list reloads.
            if (PlayerPrefsManager.HasKey(housedata.orderId))
            {
                housedata.orderStatus = PlayerPrefsManager.GetInt(housedata.orderId);
            }
            // Must come after housedata is assigned, because ReshState reads the record's image
            // URLs.
            ReshState(housedata.orderStatus);
            string roomstr = string.Format("{0}居", housedata.roomNum.ToString());
            Room.text = roomstr;
            // The area is formatted as is, so 89.5 becomes "89.5㎡".
            string areastr = string.Format("{0}㎡", housedata.area);
            Areo.text = areastr;
            if (HouseImage_Btn != null)
            {
                // A reused cell is bound again, so old listeners are removed first.
                HouseImage_Btn.onClick.RemoveAllListeners();
                HouseImage_Btn.onClick.AddListener(() => { SelectHouseClick(); });
            }
            if (Statae_Btn != null)
            {
                // Reused cells are rebound, so the old status listeners are cleared first.
                Statae_Btn.onClick.RemoveAllListeners();
                Statae_Btn.onClick.AddListener(() => { MessageClick(); });
            }
        }

        /// <summary>
        /// Maps a status value to the button label, whether the button is clickable, and the image
        /// URL. The four upload-stage statuses show userUploadUrl; the four download-stage statuses
        /// show housePicUrl. An empty URL keeps the current image, and an unlisted status changes
        /// nothing.
        /// </summary>
        public void ReshState(int state)
        {
            switch (state)
            {
                case (int)HouseOrderStatus.NoUploadType:
                    // The button stays clickable only for states that need user action: re-upload,
                    // pay, download, and retry download.
                    Statae_Btn.interactable = true;
                    Statae_Btn.transform.Find("StateText").GetComponent<Text>().text = "重新上传";
                    if (!string.IsNullOrEmpty(housedata.userUploadUrl))
                    {
                        TMonoSingleton<QCResourceManager>.Instance.SetSprite(housedata.userUploadUrl, HouseImage_Btn.image);
                    }
                    break;
                case (int)HouseOrderStatus.Waitpay:
                    Statae_Btn.interactable = true;
                    Statae_Btn.transform.Find("StateText").GetComponent<Text>().text = "待支付";
                    if (!string.IsNullOrEmpty(housedata.userUploadUrl))
                    {
                        TMonoSingleton<QCResourceManager>.Instance.SetSprite(housedata.userUploadUrl, HouseImage_Btn.image);
                    }
                    break;
                case (int)HouseOrderStatus.Wait:
                    // Waiting for review, in production, downloading and finished states disable
                    // the button.
                    Statae_Btn.interactable = false;
                    Statae_Btn.transform.Find("StateText").GetComponent<Text>().text = "待审核";
                    if (!string.IsNullOrEmpty(housedata.userUploadUrl))
                    {
                        TMonoSingleton<QCResourceManager>.Instance.SetSprite(housedata.userUploadUrl, HouseImage_Btn.image);
                    }
                    break;
                case (int)HouseOrderStatus.Making:
                    Statae_Btn.interactable = false;
                    Statae_Btn.transform.Find("StateText").GetComponent<Text>().text = "制作中";
                    if (!string.IsNullOrEmpty(housedata.userUploadUrl))
                    {
                        TMonoSingleton<QCResourceManager>.Instance.SetSprite(housedata.userUploadUrl, HouseImage_Btn.image);
                    }
                    break;
                case (int)HouseOrderStatus.Wdown:
                    Statae_Btn.interactable = true;
                    Statae_Btn.transform.Find("StateText").GetComponent<Text>().text = "下载户型";
                    if (!string.IsNullOrEmpty(housedata.housePicUrl))
                    {
                        TMonoSingleton<QCResourceManager>.Instance.SetSprite(housedata.housePicUrl, HouseImage_Btn.image);
                    }
                    break;
                case (int)HouseOrderStatus.Downing:
                    Statae_Btn.interactable = false;
                    Statae_Btn.transform.Find("StateText").GetComponent<Text>().text = "下载中";
                    if (!string.IsNullOrEmpty(housedata.housePicUrl))
                    {
                        TMonoSingleton<QCResourceManager>.Instance.SetSprite(housedata.housePicUrl, HouseImage_Btn.image);
                    }
                    break;
                case (int)HouseOrderStatus.DownOver:
                    Statae_Btn.interactable = false;
                    Statae_Btn.transform.Find("StateText").GetComponent<Text>().text = "下载完成";
                    if (!string.IsNullOrEmpty(housedata.housePicUrl))
                    {
                        TMonoSingleton<QCResourceManager>.Instance.SetSprite(housedata.housePicUrl, HouseImage_Btn.image);
                    }
                    break;
                case (int)HouseOrderStatus.DownFail:
                    Statae_Btn.interactable = true;
                    Statae_Btn.transform.Find("StateText").GetComponent<Text>().text = "重新下载";
                    if (!string.IsNullOrEmpty(housedata.housePicUrl))
                    {
                        TMonoSingleton<QCResourceManager>.Instance.SetSprite(housedata.housePicUrl, HouseImage_Btn.image);
                    }
                    break;
            }
        }

        private void SelectHouseClick()
        {
            // Hands the bound record to the callback supplied with it. If no callback was ever
            // supplied, this call throws.
            House_Event(housedata);
        }

        void MessageClick()
        {
            // Hands the bound record to the status callback taken from the record in SetData.
            State_Event(housedata);
        }
    }
    /// <summary>
    /// 基础布局（用于统一父类）
    /// </summary>
    public class Item : EnhancedScrollerCellView
    {
        /// <summary>
        /// 数据
        /// </summary>
        protected Data _data;

        /// <summary>
        /// Scroller cell base; subclasses bind their own data type by overriding SetData.
        /// </summary>
        public Item()
        {

        }
        /// <summary>
        /// 设置item数据
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetData(Data data)
        {
            // HouseItem's override does not call this method, so _data stays unset on house cells.
            _data = data;
        }
    }


}
