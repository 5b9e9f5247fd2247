/*
 * Shows a friend screen in two parts. The first is a short nearest-contacts panel made of plain
 * child objects; the second is a longer list drawn by an EnhancedScroller, which uses this page as
 * its delegate. SetData clears both parts and rebuilds the nearest rows. It then moves the height
 * the nearest panel gives up over to the main list, and fills AllData with letter headers, friend
 * rows and a closing floor row in display order. Buttons and row callbacks only dispatch named
 * messages to QiFriendsMediator, and tab styling changes when ReshTab is later called with one of
 * those names.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager.Resource;
using EnhancedUI.EnhancedScroller;
using EnhancedUI;
using Excel;
using RALNOZA.Core.Manager;
using System;
using DG.Tweening;

public class QiFriendsPage : UIViewBase, IEnhancedScrollerDelegate
{
    
    public const string NAME = "QiFriends";
   

    #region 变量
    /// <summary>
    /// Prefabs loaded in Awake; QiFriendPfb is instantiated directly for nearest rows and also
    /// serves, through QiFriendCell, as a scroller cell template.
    /// </summary>
    GameObject QiFriendPfb;
    GameObject WordPfb;
    GameObject FloorPfb;

    /// <summary>
    /// The tab whose button currently has the selected style; RestOriginal only touches this tab's
    /// button.
    /// </summary>
    Mytab CurrenTab;
    /// <summary>
    /// Display-ordered data for the scroller, made of letter headers, friend rows and one floor row
    /// at the end; the three delegate methods index into it by dataIndex.
    /// </summary>
    SmallList<QiFriends.Data> AllData;
    /// <summary>
    /// Nearest-contact items created with Instantiate outside the scroller; SetData destroys their
    /// GameObjects before it builds new ones.
    /// </summary>
    SmallList<QiFriends.Item> NearItemlist;
    EnhancedScroller Scroller;
    /// <summary>
    /// Cell templates taken from the loaded prefabs; GetCellView asks the scroller for a view made
    /// from one of them.
    /// </summary>
    EnhancedScrollerCellView WordCell;
    EnhancedScrollerCellView QiFriendCell;
    EnhancedScrollerCellView FloorCell;

    /// <summary>
    /// 初始tab
    /// </summary>
    Button All_Btn;
    Button Qfriend_Btn;
    Button Passengerflow_Btn;
    Button Qhome_Btn;

    /// <summary>
    /// 标题栏的按钮
    /// </summary>
    Button Serach_Btn;
    Button AddFriend_Btn;
    Button NewAddQFriend_Btn;

    
    Button Main_MessageBtn;
    Button Main_QfriendBtn;
    Button Main_QhomeBtn;
    Button Main_FindBtn;
    Button Main_Me;

    Transform NearestList;
    Transform QfList;

    /// <summary>
    /// Panel sizes captured in Awake, before any resizing, so that RestListSize can undo the height
    /// AdaptiveSize adds on each refresh.
    /// </summary>
    Vector2 OrignalNearestSize;
    Vector2 OrignalQfListSize;

    RectTransform NearestRect;
    RectTransform QfListRect;

    ScrollRect NearestScroll;
    #endregion

    #region 生命周期
    public override void Init()
    {
       

    }

    private void Awake()
    {

        // Both lists are created here so that SetData and the scroller callbacks can use them
        // before any data arrives.
        AllData = new SmallList<QiFriends.Data>();
        NearItemlist = new SmallList<QiFriends.Item>();
        // Every lookup uses a fixed child path; Find returns null for a path the hierarchy lacks,
        // and GetComponent on that result then throws, so these paths must match the UI layout.
        All_Btn = transform.Find("OverTitle/QfTab/All").GetComponent<Button>();
        Qfriend_Btn = transform.Find("OverTitle/QfTab/Qfriend").GetComponent<Button>();
        Passengerflow_Btn= transform.Find("OverTitle/QfTab/Passengerflow").GetComponent<Button>();
        Qhome_Btn = transform.Find("OverTitle/QfTab/Qhome").GetComponent<Button>();
        Serach_Btn = transform.Find("OverTitle/Title/Search").GetComponent<Button>();
        AddFriend_Btn = transform.Find("OverTitle/Title/Add").GetComponent<Button>();
        NewAddQFriend_Btn=transform.Find("OverTitle/AddQf").GetComponent<Button>();
        NearestList = transform.Find("CenterContect/NearestList");
        QfList = transform.Find("CenterContect/QfList");
        NearestRect = NearestList.GetComponent<RectTransform>();
        QfListRect = QfList.GetComponent<RectTransform>();
        OrignalNearestSize = NearestRect.sizeDelta;
        OrignalQfListSize = QfListRect.sizeDelta;
        NearestScroll= transform.Find("CenterContect/NearestList/Scroll View").GetComponent<ScrollRect>();
       
        // Each prefab is loaded once; the cell views below are components of these loaded assets
        // and act only as templates.
        QiFriendPfb= QCResourceManager.Load("Prefabs/QiFriends/QiFriendsPfb");
        WordPfb = QCResourceManager.Load("Prefabs/QiFriends/WordPfb");
        FloorPfb= QCResourceManager.Load("Prefabs/QiFriends/FloorPfb");
        QiFriendCell = QiFriendPfb.GetComponent<EnhancedScrollerCellView>();
        WordCell=WordPfb.GetComponent<EnhancedScrollerCellView>();
        FloorCell = FloorPfb.GetComponent<EnhancedScrollerCellView>();

        Scroller = transform.Find("CenterContect/QfList/Scroll View").GetComponent<EnhancedScroller>();

    }

    /// <summary>
    /// Paired with OnDisable: it tells the navigation command true with the friend tab when the
    /// page becomes active, and OnDisable sends false with the same tab.
    /// </summary>
    void OnEnable()
    {

        ShowNagationVO sendData = new ShowNagationVO(true, NagationTab.FriendTab);
        QCMessageManager.instance.Dispatch("NagationCommand", sendData, "NagationMediatorchange_data");
    }

    public void Start()
    {
        // Makes the scroller call GetNumberOfCells, GetCellViewSize and GetCellView on this page;
        // Start runs after Awake, so the scroller has already been found.
        Scroller.Delegate = this;

        // A button gets a listener only if its field is set; a null field is skipped and does not
        // throw.
        if (All_Btn != null)
        {
            All_Btn.onClick.AddListener(() => { All_Click(); });
        }

        if (Qfriend_Btn != null)
        {
            Qfriend_Btn.onClick.AddListener(() => { Qfriend_Click(); });
        }

        if (Passengerflow_Btn != null)
        {
            Passengerflow_Btn.onClick.AddListener(() => { Passengerflow_Click(); });
        }

        if (Qhome_Btn != null)
        {
            Qhome_Btn.onClick.AddListener(() => { Qhome_Click(); });
        }

        if (Serach_Btn != null)
        {
            Serach_Btn.onClick.AddListener(() => { Search_Click(); });
        }

        if (AddFriend_Btn != null)
        {
            AddFriend_Btn.onClick.AddListener(() => { AddFriend_Click(); });
        }

        if (NewAddQFriend_Btn != null)
        {
            NewAddQFriend_Btn.onClick.AddListener(() => { NewAddQFriend_Click(); });
        }

        if (Main_MessageBtn != null)
        {
            Main_MessageBtn.onClick.AddListener(() => { MainMessage_Click(); });
        }

        if (Main_QfriendBtn != null)
        {
            Main_QfriendBtn.onClick.AddListener(() => { MainQfriend_Click(); });
        }

        if (Main_QhomeBtn != null)
        {
            Main_QhomeBtn.onClick.AddListener(() => { MainQhome_Click(); });
        }

        if (Main_FindBtn != null)
        {
            Main_FindBtn.onClick.AddListener(() => { MainFind_Click(); });
        }

        if (Main_Me != null)
        {
            Main_Me.onClick.AddListener(() => { MainMe_Click(); });
        }
    }

    void OnDisable()
    {
            ShowNagationVO sendData = new ShowNagationVO(false, NagationTab.FriendTab);
            QCMessageManager.instance.Dispatch("NagationCommand", sendData, "NagationMediatorchange_data");
    }
    #endregion

    #region 数据函数
    /// <summary>
    /// A null body leaves both lists as they are.
    /// </summary>
    public override void SetData(object data)
    {
        if (data == null)
        {
            return;
        }

        if(AllData == null)
        {
            AllData = new SmallList<QiFriends.Data>();
        }
        // Old rows are cleared and the scroller is reloaded with zero cells before new data is
        // added, so that it stops drawing the previous entries.
        if (AllData.Count > 0)
        {
            AllData.Clear();
            Scroller.ReloadData();
        }
        // Nearest rows are real child objects, not scroller cells, so they must be destroyed here;
        // otherwise each refresh would add another set.
        if (NearItemlist.Count > 0)
        {
            for (int i = 0; i < NearItemlist.Count; i++)
                Destroy((NearItemlist[i]).gameObject);
            NearItemlist.Clear();
        }

        // The nearest rows come first, so the main panel already has its new height when
        // ReshScroviewContent reloads the scroller.
        QiFriendsVO qfData = data as QiFriendsVO;
        ReshNearest(qfData.Nearestcontact);
        ReshScroviewContent(qfData.qifriendlist);

    }

    /// <summary>
    /// The old tab's button is first set back to the unselected style, and then the tab matching
    /// the message name becomes CurrenTab and is highlighted. An unknown name leaves CurrenTab
    /// unchanged but shown unselected.
    /// </summary>
    public void ReshTab(string name)
    {
        
        RestOriginal(false);
        switch (name)
        {
            
            case "QiFriendsMediatorall_click":
                CurrenTab = Mytab.ALL;
                RestOriginal(true);
                break;
            case "QiFriendsMediatorqfriend_click":
                CurrenTab = Mytab.QFRIEND;
                RestOriginal(true);
                break;
            case "QiFriendsMediatorqhome_click":
                CurrenTab= Mytab.QCHOME;
                RestOriginal(true);
                break;
            case "QiFriendsMediatorpassengerflow_click":
                CurrenTab= Mytab.PASSENGERFLOW;
                RestOriginal(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 滚动加载的数量
    /// </summary>
    /// <param name="scroller"></param>
    /// <returns></returns>
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        // The count includes header and floor rows as well as friends, so it is at least one once
        // ReshScroviewContent has run.
        return AllData.Count;
    }

    /// <summary>
    /// 不同对像的尺寸
    /// </summary>
    /// <param name="scroller"></param>
    /// <param name="dataIndex"></param>
    /// <returns></returns>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Height by row type: 133 for a friend, 36.9 for a letter header and 65.2 for the floor;
        // any other type gets 0. The value 133 is the same per-row height RectNearestSize uses for
        // the nearest panel.
        float cellSize = 0f;
        if ((AllData[dataIndex]) is QiFriends.QiFriendData)
        {
            cellSize = 133f;
        }
        else if ((AllData[dataIndex]) is QiFriends.WordData)
        {
            cellSize = 36.9f;
        }
        else if ((AllData[dataIndex]) is QiFriends.FloorData)
        {
            cellSize = 65.2f;
        }
           
        return cellSize;
           
    }

    /// <summary>
    /// 加载缓冲池
    /// </summary>
    /// <param name="scroller"></param>
    /// <param name="dataIndex"></param>
    /// <param name="cellIndex"></param>
    /// <returns></returns>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        
        // The scroller hands back a view made from the chosen template, and any row that is
        // neither a friend nor a header gets the floor template. Each view is renamed by kind and
        // then filled from AllData, so a reused view shows the current row.
        QiFriends.Item cellview ;

        if((AllData[dataIndex])is QiFriends.QiFriendData)
        {
            cellview = scroller.GetCellView(QiFriendCell) as QiFriends.QiFriendsItem;
            cellview.name = "QiFriend";
        }
        else if((AllData[dataIndex]) is QiFriends.WordData)
        {
            cellview= scroller.GetCellView(WordCell) as QiFriends.WordItem;
            cellview.name = "Word";
        }
        else
        {
            cellview= scroller.GetCellView(FloorCell) as QiFriends.FloorItem;
            cellview.name = "Floor";
        }
        DebugConsole.Log(AllData[dataIndex]);
        cellview.SetData(AllData[dataIndex]);

        return cellview;
    }
    #endregion

    #region 内部方法
    /// <summary>
    /// Styles only the CurrenTab button. Selected means 28-point text in (0,128,131)/255, about (0,
    /// 0.50, 0.51), with alpha 255/255 = 1 and the second child shown. Unselected means 24-point
    /// text in (101,130,127)/255 with that child hidden. Child 0 must carry the Text.
    /// </summary>
    private void RestOriginal(bool Show)
    {
       
        switch (CurrenTab)
        {
            case Mytab.ALL:
                if (Show)
                {
                    All_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    All_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128f, 131f, 255f) / 255f;
                    All_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    All_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    All_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f, 130f, 127f, 255f) / 255f;
                    All_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case Mytab.QCHOME:
                if (Show)
                {
                    Qhome_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    Qhome_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128f, 131f, 255f) / 255f;
                    Qhome_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    Qhome_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    Qhome_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f, 130f, 127f, 255f) / 255f;
                    Qhome_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case Mytab.QFRIEND:
                if (Show)
                {
                    Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f, 128f, 131f, 255f) / 255f;
                    Qfriend_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f, 130f, 127f, 255f) / 255f;
                    Qfriend_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case Mytab.PASSENGERFLOW:
                if (Show)
                {
                    Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128f, 131f, 255f) / 255f;
                    Passengerflow_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f, 130f, 127f, 255f) / 255f;
                    Passengerflow_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Undoes AdaptiveSize; without this step the main list would grow again on every refresh.
    /// </summary>
    private void RestListSize()
    {
        
        NearestRect.sizeDelta = OrignalNearestSize;
        QfListRect.sizeDelta = OrignalQfListSize;
        
    }
    /// <summary>
    /// 刷新最近列
    /// </summary>
    private void ReshNearest(List<QiFriend> nearestFriendlist)
    {

        // Sizes are reset before adapting, so the height change is measured from the saved layout
        // each time.
        RestListSize();
        AdaptiveSize(nearestFriendlist);

        for (int i = 0; i < nearestFriendlist.Count; i++)
            NearItemlist.Add(GreatItem(nearestFriendlist[i]));
      
    }

    /// <summary>
    /// 特图尺寸自适应
    /// </summary>
    private void AdaptiveSize(List<QiFriend> nearestFriendlist)
    {
        // The height the nearest panel gives up is added to the main list's height, and its width
        // is kept.
        float different= RectNearestSize(nearestFriendlist);

        Vector2 size = QfList.GetComponent<RectTransform>().sizeDelta;
        QfList.GetComponent<RectTransform>().sizeDelta = new Vector2(size.x,size.y+ different);
        DebugConsole.Log(QfList.GetComponent<RectTransform>().sizeDelta);
    }

    /// <summary>
    /// 改变最近高度
    /// </summary>
    private float RectNearestSize(List<QiFriend> nearestFriendlist)
    {
        // Content height is 133 per contact. With three or more contacts the panel keeps its size
        // and returns 0. With fewer, it shrinks to the content height and returns 399 minus that
        // height. Example: one contact gives 133 and returns 266; none gives 0 and returns 399.
        float nearestHeight = nearestFriendlist.Count * 133;
        NearestList.Find("Scroll View/Viewport/Content").GetComponent<RectTransform>().sizeDelta = new Vector2(0,nearestHeight);

        if (nearestFriendlist.Count >= 3)
            return 0;
        Vector2 size = NearestList.GetComponent<RectTransform>().sizeDelta;
        NearestList.GetComponent<RectTransform>().sizeDelta = new Vector2(size.x,nearestHeight);
        return 399f - nearestHeight;
    }

    /// <summary>
    /// 创建最近item
    /// </summary>
    /// <param name="friend"></param>
    /// <returns></returns>
    private QiFriends.QiFriendsItem GreatItem(QiFriend friend)
    {
        // Nearest rows go directly under the nearest panel's content and carry the contact's own
        // message count, whereas the main list passes 0; both kinds of row share the three click
        // callbacks.
        Transform parent = NearestList.Find("Scroll View/Viewport/Content");
        GameObject pfb = Instantiate(QiFriendPfb,parent);
        QiFriends.QiFriendsItem item = pfb.GetComponent<QiFriends.Item>() as QiFriends.QiFriendsItem;

        item.SetData(new QiFriends.QiFriendData(friend.messagecount,friend.nickName, friend.buddyNode, friend.id,friend.buddyUserId,friend.avatar,friend.BeLongApp,friend.drop, Avatar_Click, Message_Click, Drop_Click));
        return item;
    }

    /// <summary>
    /// 刷新Qf列表
    /// </summary>
    /// <param name="qiFriendlist"></param>
    private void ReshScroviewContent(List<QiFriend> qiFriendlist)
    {
        // Adds every friend in order and then inserts headers. The list is taken as already
        // grouped: a group starts wherever initialsindex differs from the previous friend's.
        // Lettered group starts go into singalIndex, which has room for 26 of them, and the first
        // start of a '?' group goes into singalWirdIndex. Friend 0 always gets a header, either
        // its letter or '#'.
        if (qiFriendlist.Count != 0)
        {
            int[] singalIndex = new int[26];
            AllData.Add(new QiFriends.QiFriendData(0, qiFriendlist[0].nickName, qiFriendlist[0].buddyNode, qiFriendlist[0].id,qiFriendlist[0].buddyUserId,qiFriendlist[0].avatar,qiFriendlist[0].BeLongApp,qiFriendlist[0].drop, Avatar_Click, Message_Click, Drop_Click));
            int wirdIndex = 0;
            int singalWirdIndex = 0;
            for (int i = 1; i < qiFriendlist.Count; i++)
            {

                AllData.Add(new QiFriends.QiFriendData(0, qiFriendlist[i].nickName, qiFriendlist[i].buddyNode, qiFriendlist[i].id, qiFriendlist[i].buddyUserId, qiFriendlist[i].avatar, qiFriendlist[i].BeLongApp,qiFriendlist[i].drop, Avatar_Click, Message_Click, Drop_Click));
                if (!qiFriendlist[i].InitialsWord.Equals("?")&&qiFriendlist[i - 1].initialsindex != qiFriendlist[i].initialsindex)
                {
                    singalIndex[wirdIndex] = i;
                    wirdIndex++;
                }
                if (qiFriendlist[i].InitialsWord.Equals("?")&&qiFriendlist[i - 1].initialsindex != qiFriendlist[i].initialsindex&&singalWirdIndex==0)
                {
                    singalWirdIndex = i;
                }
            }
            //加首字符
            if (!qiFriendlist[0].InitialsWord.Equals("?"))
            {
                AllData.Insert(new QiFriends.WordData((qiFriendlist[0].initialsword).ToString()), 0);
            }
            else
            {
                AllData.Insert(new QiFriends.WordData("#"), 0);
            }

            //首字符
            for (int i = 0; i < singalIndex.Length; i++)
            {
                if (singalIndex[i] != 0)
                {
                    AllData.Insert(new QiFriends.WordData((qiFriendlist[singalIndex[i]].initialsword).ToString()), singalIndex[i] + 1 + i);
                }
            }


            //单独#
            if (singalWirdIndex != 0)
            {
                AllData.Insert(new QiFriends.WordData("#"), singalWirdIndex + wirdIndex + 1);
            }

        }

        // The floor row is added even when the list is empty, so the scroller then shows only that
        // row.
        AllData.Add(new QiFriends.FloorData());
        Scroller.ReloadData();
    }
    #endregion

    #region button回调事件

  

      
    void All_Click()
    {
        // Every button callback only dispatches a message with no body to QiFriendsMediator; the
        // four tab messages are the names ReshTab switches on.
        QCMessageManager.instance.Dispatch("QiFriendsMediatorall_click",null,"QiFriendsMediator");
    }

    void Qfriend_Click()
    {
        QCMessageManager.instance.Dispatch("QiFriendsMediatorqfriend_click",null,"QiFriendsMediator");
    }
    
    void Passengerflow_Click()
    {
        QCMessageManager.instance.Dispatch("QiFriendsMediatorpassengerflow_click", null, "QiFriendsMediator");
    }
    
    void Qhome_Click()
    {
        QCMessageManager.instance.Dispatch("QiFriendsMediatorqhome_click", null, "QiFriendsMediator");
    }
    
    void Search_Click()
    {
        QCMessageManager.instance.Dispatch("QiFriendsMediatorsearch_click", null, "QiFriendsMediator");
    }
   
    void AddFriend_Click()
    {
        QCMessageManager.instance.Dispatch("QiFriendsMediatoraddfriend_click", null, "QiFriendsMediator");
    }

    void NewAddQFriend_Click()
    {
        QCMessageManager.instance.Dispatch("QiFriendsMediatoraddnewfriend_click", null, "QiFriendsMediator");
    }
    
    void MainMessage_Click()
    {
        QCMessageManager.instance.Dispatch("QiFriendsMediatormainmessage_click", null, "QiFriendsMediator");
    }
   
    void MainQfriend_Click()
    {
        QCMessageManager.instance.Dispatch("QiFriendsMediatormainqifriend_click", null, "QiFriendsMediator");
    }
   
    void MainQhome_Click()
    {
        QCMessageManager.instance.Dispatch("QiFriendsMediatormainqcmyhome_click", null, "QiFriendsMediator");
    }
    
    void MainFind_Click()
    {
        QCMessageManager.instance.Dispatch("QiFriendsMediatormainfind_click", null, "QiFriendsMediator");
    }

    void MainMe_Click()
    {
        QCMessageManager.instance.Dispatch("QiFriendsMediatormainmy_click", null, "QiFriendsMediator");
    }

    //目标子物体item回调
    void Avatar_Click(string id)
    {
        // These row callbacks are handed to every QiFriendData; each one forwards its id argument
        // as the message body, using a different message per action.
        QCMessageManager.instance.Dispatch("QiFriendsMediatorqifriendimage_click", id, "QiFriendsMediator");
    }

    void Message_Click(string id)
    {
        QCMessageManager.instance.Dispatch("QiFriendsMediatorqifriendmessage_click", id, "QiFriendsMediator");
    }

    void Drop_Click(string id)
    {
        QCMessageManager.instance.Dispatch("QiFriendsMediatorroundany_click", id, "QiFriendsMediator");
    }
    #endregion
}
