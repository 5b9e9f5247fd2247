/*
 * Shows a scrollable list of saved hotel house types, with room-count and area filter popups and
 * pull-up paging. Every page button and row action only dispatches a named message through
 * QCMessageManager, and list data enters through RefreshData, Refresh and RefreshLoadMore. The
 * list view holds one slot per record plus a trailing loading tip. Drag callbacks move
 * _loadingTipsStatus between None, WaitRelease and WaitLoad, and the tip's height follows that
 * state. Awake must find the child objects before Start attaches the button listeners.
 */
using System;
using System.Collections.Generic;
using RALNOZA.Core.Manager.Resource;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;

public class HouseTypeCollectionPage : UIViewBase
{
	//房型收藏页
	public const string NAME = "HouseTypeCollection";

	public LoopListView2 ScrollView;
	public GameObject ItemTemplate;
	public GameObject ItemLoadingTemplate;

	//当前酒店
	public Hotel CurrentHotel;
	// 返回按钮
	public Button BackBtn;
	// 查看全部房型按钮
	public Button SelectRoomBtn;
	//查看全部面积按钮
	public Button SelectAreaBtn;
	//查找新酒店按钮
	public Button FindHotelBtn;

	//居室面板
	public Image JushiPop;
	//居室按钮
	public Button One;
	public Button Two;
	public Button Three;
	public Button Four;
	public Button Five;
	public Text SelectRoomBtnText;
	//面积面板
	public Image AreaPop;
	//面积按钮
	public Button Btn_50;
	public Button Btn_50_70;
	public Button Btn_70_90;
	public Button Btn_90_110;
	public Button Btn_110_130;
	public Button Btn_130_150;
	public Button Btn_150_200;
	public Button Btn_200;

	public Text SelectAreaBtnText;
	//加载监听段
	public bool IsOpenPop = true;
	ELoadingTipStatus _loadingTipsStatus;
	/// <summary>
	/// Height of the loading tip while shown, and also how far past the last record the user must
	/// pull to arm loading.
	/// </summary>
	float _loadingTipsItemHeight = 117;
	/// <summary>
	/// Records currently listed. Item indexes 0..Count-1 map to it and index Count is the loading
	/// tip. Each refresh replaces this list rather than appending to it.
	/// </summary>
	List<Hotel> _itemData = new List<Hotel>();
	/// <summary>
	/// Latest response, kept for its paging fields pageNo and totalPage.
	/// </summary>
	BackHotelListVO _voData;
	public void ClosePop()
	{
		JushiPop.gameObject.SetActive(false);
		AreaPop.gameObject.SetActive(false);
	}
	/// <summary>
	/// Toggles rather than switches. After opening a panel IsOpenPop is false, so the next call
	/// closes both panels whatever pop is. E.g. OpenPop(AreaPop) shows the area panel, then
	/// OpenPop(JushiPop) only hides it, and a third call is needed to show the room panel.
	/// </summary>
	public void OpenPop(PopEnum pop)
	{
		if (IsOpenPop)
		{
			ClosePop();
			if (pop == PopEnum.AreaPop)
			{
				AreaPop.gameObject.SetActive(true);
			}
			else if (pop == PopEnum.JushiPop)
			{
				JushiPop.gameObject.SetActive(true);
			}
			IsOpenPop = false;
		}
		else
		{
			ClosePop();
			IsOpenPop = true;
		}
	}

	// Use this for initialization
	public void Awake()
	{
		// Paths are relative to this page's transform. A missing child makes Find return null, and
		// the chained GetComponent call then throws.
		BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
		SelectAreaBtn = transform.Find("Center/Nav/SelectAreaBtn").GetComponent<Button>();
		SelectAreaBtnText = transform.Find("Center/Nav/SelectAreaBtn/Label").GetComponent<Text>();
		SelectRoomBtn = transform.Find("Center/Nav/SelectRoomBtn").GetComponent<Button>();
		SelectRoomBtnText = transform.Find("Center/Nav/SelectRoomBtn/Label").GetComponent<Text>();
		FindHotelBtn = transform.Find("Center/Center/FindHotelBtn").GetComponent<Button>();
		JushiPop =  transform.Find("Center/JushiPop").GetComponent<Image>();
		AreaPop = transform.Find("Center/AreaPop").GetComponent<Image>();

		ScrollView = transform.Find("Center/Center/Scroll View").GetComponent<LoopListView2>();
		ItemTemplate = transform.Find("Center/Center/Scroll View/Viewport/Content/HouseTypeItem").gameObject;
		ItemLoadingTemplate = transform.Find(
			"Center/Center/Scroll View/Viewport/Content/Loading").gameObject;

		One = transform.Find("Center/JushiPop/One").GetComponent<Button>();
		Two = transform.Find("Center/JushiPop/Two").GetComponent<Button>();
		Three = transform.Find("Center/JushiPop/Three").GetComponent<Button>();
		Four = transform.Find("Center/JushiPop/Four").GetComponent<Button>();
		Five = transform.Find("Center/JushiPop/Five").GetComponent<Button>();

		Btn_50 = transform.Find("Center/AreaPop/Btn_50").GetComponent<Button>();
		Btn_50_70 = transform.Find("Center/AreaPop/Btn_50_70").GetComponent<Button>();
		Btn_70_90 = transform.Find("Center/AreaPop/Btn_70_90").GetComponent<Button>();
		Btn_90_110 = transform.Find("Center/AreaPop/Btn_90_110").GetComponent<Button>();
		Btn_110_130 = transform.Find("Center/AreaPop/Btn_110_130").GetComponent<Button>();
		Btn_130_150 = transform.Find("Center/AreaPop/Btn_130_150").GetComponent<Button>();
		Btn_150_200 = transform.Find("Center/AreaPop/Btn_150_200").GetComponent<Button>();
		Btn_200 = transform.Find("Center/AreaPop/Btn_200").GetComponent<Button>();
	}
	// Use this for initialization
	public void Start()//如果这里用awake,方法会在awake之前调用,报错
	{
		// Runs after Awake, so the fields found there are set. Each null check skips a field whose
		// object had no matching component.
		if (BackBtn != null)
		{
			BackBtn.onClick.AddListener(OnBackBtnClick);
		}
		if (SelectAreaBtn != null)
		{
			SelectAreaBtn.onClick.AddListener(OnSelectAreaBtnClick);
		}
		if (SelectRoomBtn != null)
		{
			SelectRoomBtn.onClick.AddListener(OnSelectRoomBtnClick);
		}
		if (FindHotelBtn != null)
		{
			FindHotelBtn.onClick.AddListener(OnFindHotelBtnClick);
		}
		if (One != null)
		{
			One.onClick.AddListener(OnOneClick);
		}
		if (Two != null)
		{
			Two.onClick.AddListener(OnTwoClick);
		}
		if (Three != null)
		{
			Three.onClick.AddListener(OnThreeClick);
		}
		if (Four != null)
		{
			Four.onClick.AddListener(OnFourClick);
		}
		if (Five != null)
		{
			Five.onClick.AddListener(OnFiveClick);
		}
		if (Btn_50 != null)
		{
			Btn_50.onClick.AddListener(OnBtn_50Click);
		}
		if (Btn_50_70 != null)
		{
			Btn_50_70.onClick.AddListener(OnBtn_50_70Click);
		}
		if (Btn_70_90 != null)
		{
			Btn_70_90.onClick.AddListener(OnBtn_70_90Click);
		}
		if (Btn_90_110 != null)
		{
			Btn_90_110.onClick.AddListener(OnBtn_90_110Click);
		}
		if (Btn_110_130 != null)
		{
			Btn_110_130.onClick.AddListener(OnBtn_Btn_110_130Click);
		}
		if (Btn_130_150 != null)
		{
			Btn_130_150.onClick.AddListener(OnBtn_130_150Click);
		}
		if (Btn_150_200 != null)
		{
			Btn_150_200.onClick.AddListener(OnBtn_150_200Click);
		}
		if (Btn_200 != null)
		{
			Btn_200.onClick.AddListener(OnBtn_200Click);
		}
	}

	private void OnBtn_200Click()
	{
		// The filter, navigation and back handlers send only a message name with a null payload;
		// the chosen area range or room count is carried in the name itself.
		QCMessageManager.instance.Dispatch("housetypecollection_btn_200_click", null, "");
	}

	private void OnBtn_150_200Click()
	{
		QCMessageManager.instance.Dispatch("housetypecollection_btn_150_200_click", null, "");
	}

	private void OnBtn_130_150Click()
	{
		QCMessageManager.instance.Dispatch("housetypecollection_btn_130_150_click", null, "");
	}

	private void OnBtn_Btn_110_130Click()
	{
		QCMessageManager.instance.Dispatch("housetypecollection_btn_110_130_click", null, "");
	}

	private void OnBtn_90_110Click()
	{
		QCMessageManager.instance.Dispatch("housetypecollection_btn_90_110_click", null, "");
	}

	private void OnBtn_70_90Click()
	{
		QCMessageManager.instance.Dispatch("housetypecollection_btn_70_90_click", null, "");
	}

	private void OnBtn_50_70Click()
	{
		QCMessageManager.instance.Dispatch("housetypecollection_btn_50_70_click", null, "");
	}

	private void OnBtn_50Click()
	{
		QCMessageManager.instance.Dispatch("housetypecollection_btn_50_click", null, "");
	}

	private void OnFiveClick()
	{
		QCMessageManager.instance.Dispatch("housetypecollection_five_click", null, "");
	}

	private void OnFourClick()
	{
		QCMessageManager.instance.Dispatch("housetypecollection_four_click", null, "");
	}

	private void OnThreeClick()
	{
		QCMessageManager.instance.Dispatch("housetypecollection_three_click", null, "");
	}

	private void OnTwoClick()
	{
		QCMessageManager.instance.Dispatch("housetypecollection_two_click", null, "");
	}

	private void OnOneClick()
	{
		QCMessageManager.instance.Dispatch("housetypecollection_one_click", null, "");
	}

	void OnFindHotelBtnClick()
	{
		QCMessageManager.instance.Dispatch("housetypecollection_findhotelbtn_click", null, "");
	}

	void OnSelectRoomBtnClick()
	{
		QCMessageManager.instance.Dispatch("housetypecollection_selectroombtn_click", null, "");
	}
	void OnSelectAreaBtnClick()
	{
		QCMessageManager.instance.Dispatch("housetypecollection_selectareabtn_click", null, "");
	}
	void OnBackBtnClick()
	{
		QCMessageManager.instance.Dispatch("housetypecollection_backbtn_click", null, "");
	}
	/// <summary>
	/// The count is _itemData.Count + 1 so the last slot can hold the loading tip. With no records
	/// InitListView is skipped, so no rows are created and the drag callbacks are not attached.
	/// </summary>
	public void RefreshData(BackHotelListVO data)//这个是用来首次加载的数据
	{
		_voData = data;
		_itemData = data.records;

		if (data.records.Count > 0)
		{
			ScrollView.InitListView(_itemData.Count + 1, OnGetItemByIndex, null);
			ScrollView.mOnBeginDragAction = OnBegingDrag;
			ScrollView.mOnDragingAction = OnDraging;
			ScrollView.mOnEndDragAction = OnEndDrag;
		}
	}

	/// <summary>
	/// An empty vo still replaces _itemData, and the list is cleared to show no items before returning.
	/// </summary>
	public void Refresh(BackHotelListVO vo)//刷新数据
	{
		_voData = vo;
		_itemData = vo.records;
		if (vo.records.Count == 0)//判空
		{
			ScrollView.SetListItemCount(0, false);
			ScrollView.RefreshAllShownItem();
			return;
		}
		// One extra slot for the loading tip. RefreshAllShownItem rebinds the visible slots
		// through OnGetItemByIndex.
		ScrollView.SetListItemCount(_itemData.Count + 1, false);
		ScrollView.RefreshAllShownItem();
	}


	void OnBegingDrag()
	{
	}

	/// <summary>
	/// Arms or disarms loading while dragging, only in None or WaitRelease and only when both the
	/// tip and the last record are on screen. E.g. with a viewport size of 720 and the last
	/// record's bottom-left corner at y = -600, distance is 120. That reaches 117, so None becomes
	/// WaitRelease and the tip grows. Falling back below 117 returns WaitRelease to None and
	/// collapses the tip.
	/// </summary>
	void OnDraging()
	{
		if (ScrollView.ShownItemCount == 0)
		{
			return;
		}
		if (_loadingTipsStatus != ELoadingTipStatus.None && _loadingTipsStatus != ELoadingTipStatus.WaitRelease)
		{
			return;
		}
		// Index _itemData.Count is the tip slot; null here means that slot is not on screen.
		var tipItem = ScrollView.GetShownItemByItemIndex(_itemData.Count);
		if (tipItem == null)
		{
			return;
		}
		var lastDataItem = ScrollView.GetShownItemByItemIndex(_itemData.Count - 1);
		if (lastDataItem == null)
		{
			return;
		}
		var itemPos = ScrollView.GetItemCornerPosInViewPort(lastDataItem, ItemCornerEnum.LeftBottom);
		var distance = itemPos.y + ScrollView.ViewPortSize;

		if (distance >= _loadingTipsItemHeight)
		{
			if (_loadingTipsStatus != ELoadingTipStatus.None)
			{
				return;
			}
			_loadingTipsStatus = ELoadingTipStatus.WaitRelease;
			UpdateLoadingTip(tipItem);
		}
		else
		{
			if (_loadingTipsStatus != ELoadingTipStatus.WaitRelease)
			{
				return;
			}
			_loadingTipsStatus = ELoadingTipStatus.None;
			UpdateLoadingTip(tipItem);
		}


	}

	/// <summary>
	/// On release, tells the list the tip's size may have changed so layout is recomputed. Loading
	/// then starts only if the drag left the state at WaitRelease.
	/// </summary>
	void OnEndDrag()
	{
		if (ScrollView.ShownItemCount == 0)
		{
			return;
		}
		if (_loadingTipsStatus != ELoadingTipStatus.None && _loadingTipsStatus != ELoadingTipStatus.WaitRelease)
		{
			return;
		}

		var tipItem = ScrollView.GetShownItemByItemIndex(_itemData.Count);
		if (tipItem == null)
		{
			return;
		}
		ScrollView.OnItemSizeChanged(tipItem.ItemIndex);

		if (_loadingTipsStatus != ELoadingTipStatus.WaitRelease)
		{
			return;
		}

		LoadMore(tipItem);
	}

	/// <summary>
	/// Clears the loading state and stops scroll inertia. The tip's height is not set here. It
	/// drops back to 0 when RefreshAllShownItem rebinds the tip through OnGetItemByIndex and
	/// UpdateLoadingTip sees None.
	/// </summary>
	void OnLoadMoreFinished()
	{
		_loadingTipsStatus = ELoadingTipStatus.None;
		ScrollView.GetComponent<ScrollRect>().StopMovement();
		// With nothing on screen the item count is left as it was.
		if (ScrollView.ShownItemCount == 0)
		{
			return;
		}
		ScrollView.SetListItemCount(_itemData.Count + 1, false);
		ScrollView.RefreshAllShownItem();
	}

	/// <summary>
	/// 根据状态设置Tip的状态
	/// </summary>
	/// <param name="item"></param>
	void UpdateLoadingTip(LoopListViewItem2 item)
	{
		if (item == null)
		{
			return;
		}
		var tipCtrl = item.GetComponent<LoopItemLoading>();
		if (tipCtrl == null)
		{
			return;
		}
		// States other than None, WaitRelease and WaitLoad update the tip's display but keep its
		// current height.
		tipCtrl.SetState(_loadingTipsStatus);
		//除了none状态，其他状态下都需要显示loading和 loaded的状态
		if (_loadingTipsStatus == ELoadingTipStatus.None)
		{
			item.CachedRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 0);//设置item的高度,已经固定分辨率,不是开始到结束的宽高，而是大小，大小的固定需要使用到Anchored设置
		}
		else if (_loadingTipsStatus == ELoadingTipStatus.WaitRelease)
		{
			item.CachedRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _loadingTipsItemHeight);//设置item的高度,已经固定分辨率,不是开始到结束的宽高，而是大小，大小的固定需要使用到Anchored设置
		}
		else if (_loadingTipsStatus == ELoadingTipStatus.WaitLoad)
		{
			item.CachedRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _loadingTipsItemHeight);//设置item的高度
		}
	}


	/// <summary>
	/// 获取Item,关键是这个方法，Scroll会根据你屏幕显示的范围里面的数据需要的item，通过这个方法给你，把数据初始化上去。
	/// </summary>
	/// <param name="view"></param>
	/// <param name="index"></param>
	/// <returns></returns>
	LoopListViewItem2 OnGetItemByIndex(LoopListView2 view, int index)
	{
		//-----------------------------------------------------判空判断
		if (index < 0)
		{
			return null;
		}


		//----------------------------------------------------显示最后一行Loading，并控制逻辑
		LoopListViewItem2 item = null;
		// The slot after the last record is the loading tip. When pageNo is above zero and it is
		// the last page, no tip is built, so pulling no longer offers more.
		if (index == _itemData.Count)
		{
			if (_voData.pageNo > 0 && _voData.IsLastPage())
			{
				DebugConsole.Log("最后一页,不再显示Loading");
				return null;
			}
			// A new tip is sized from the current state, so a rebind after loading finishes
			// collapses it to 0.
			item = view.NewListViewItem(ItemLoadingTemplate.name);
			UpdateLoadingTip(item);
			return item;
		}

		//--------------------------------------------------生成显示Item,并且关联数据
		if (_itemData.Count > index)
		{
			// Rows come from the view's pool by template name, so IL.Init runs on every bind and
			// resets the row's Hotel, index and callbacks.
			LoopListViewItem2 item1 = view.NewListViewItem(ItemTemplate.name);
			HouseTypeItem IL = item1.GetComponent<HouseTypeItem>();

			if (!item1.IsInitHandlerCalled)
			{
				item1.IsInitHandlerCalled = true;
			}
			IL.Init(_itemData[index], index,OnSelfBtn, SettingMyHotelBtnCallBack, DeleteBtnCallBack, NavBtnCallBack);
			return item1;
		}
		// Indexes past the tip slot yield no item.
		return null;
	}

	/// <summary>
	/// Row callbacks send the clicked Hotel as the message payload, unlike the page buttons, which
	/// send null.
	/// </summary>
	private void NavBtnCallBack(Hotel obj)
	{
		QCMessageManager.instance.Dispatch("housetypecollection_navbtn_click", obj, "");
	}

	private void DeleteBtnCallBack(Hotel obj)
	{
		QCMessageManager.instance.Dispatch("housetypecollection_deletehousebtn_click", obj, "");
	}

	private void SettingMyHotelBtnCallBack(Hotel obj)
	{
		QCMessageManager.instance.Dispatch("housetypecollection_settingmyhomebtn_click", obj, "");
	}

	private void OnSelfBtn(Hotel obj)
	{
		QCMessageManager.instance.Dispatch("housetypecollection_housedetailsbtn_click", obj, "");
	}

	void LoadMore(LoopListViewItem2 item)
	{
		// Requests the next page only when paging data exists, has pages and the current page is
		// not the last. E.g. pageNo 2 of 5 dispatches 3. Otherwise the state stays WaitRelease.
		if (_voData != null && _voData.totalPage > 0 && !_voData.IsLastPage())
		{
			DebugConsole.Log("LoadMore!!!");
			_loadingTipsStatus = ELoadingTipStatus.WaitLoad;
			UpdateLoadingTip(item);
			QCMessageManager.instance.Dispatch("housetypecollection_getmore_event", _voData.pageNo + 1, "");
		}
		else
		{
			DebugConsole.Log("No More");
		}
	}
	/// <summary>
	/// 刷新加载下一页数据
	/// </summary>
	/// <param name="rData"></param>
	public void RefreshLoadMore(BackHotelListVO rData)
	{
		// Replaces rather than appends, so afterwards the list shows exactly rData.records plus
		// the tip slot.
		_voData = rData;
		_itemData = rData.records;
		OnLoadMoreFinished();
	}
	
	/// <summary>
	/// Both overrides do nothing; data reaches this page only through the three refresh methods.
	/// </summary>
	public override void Init()
    {
        return;
    }
    
    public override void SetData(object data)
    {
        return;
    }
}
