/*
 * Carries out the 4D share page's actions, switching on the Type set by Share4DMessageMediator.
 * The draft share lives in Share4DMessageProxy: entering the page starts a new draft holding the
 * passed 4D item. The friend and 4D pickers are opened with UI_SHOW_VIEW_DATA, their results are
 * merged into the draft when they return, and the page is refreshed from it. Sending copies the
 * draft into a new Send4DMessageVO for AppProxy, and the success notification shows a prompt and
 * opens the main message page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary> 
/// 分享4D包命令 
/// </summary> 
public class Share4DMessageCommand : SimpleCommand
{
    public new const string NAME = "Share4DMessageCommand";

    /// <summary>
    /// Facade lookup cached after the first success, like mediator and proxy below.
    /// </summary>
    private Share4DMessageProxy _Message4DProxy;
    public Share4DMessageProxy Message4DProxy
    {
        get
        {
            if (_Message4DProxy == null)
                _Message4DProxy = Facade.RetrieveProxy(Share4DMessageProxy.NAME) as Share4DMessageProxy;
            return _Message4DProxy;
        }
    }

    private Share4DMessageMediator _mediator;
    /// <summary> 
    /// context mediator 
    /// </summary>
    public Share4DMessageMediator mediator
    {
        get
        {
            if (_mediator == null)
                _mediator = Facade.RetrieveMediator(Share4DMessageMediator.NAME) as Share4DMessageMediator;
            return _mediator;
        }
    }

    private AppProxy _proxy;
    /// <summary> 
    /// 数据代理 
    /// </summary>
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
                _proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            return _proxy;
        }
    }

    /// <summary> 
    /// 执行命令 
    /// </summary> 
    /// <param name="notification">通知对象</param>
    public override void Execute(INotification notification)
    {
        // Only the mediator and AppProxy gate execution; Message4DProxy is looked up when a branch
        // needs it.
        if (mediator == null) return;
        if (proxy == null) return;
        switch (notification.Type)
        {
            //点击添加好友，跳转到添加好友界面
            case Share4DMessageMediator.SHARE4DMESSAGE_ADDFRIENDBTN_CLICK:
                {
                    // The page name string is passed as data to the friend picker.
                    UIViewVO viewVO8 = new UIViewVO("DToSelectFriend", UIType.LAYER_UI, "Share4DMessage");
                    SendNotification(UIMediator.UI_SHOW_VIEW_DATA, viewVO8);
                    break;
                }
            //点击返回，回到上个界面
            case Share4DMessageMediator.SHARE4DMESSAGE_BACKBTN_CLICK:
                {
                    SendNotification(UIMediator.UI_BACK_LAST_PAGE, UIType.LAYER_UI);
                    break;
                }
            //点击发送，发送消息
            case Share4DMessageMediator.SHARE4DMESSAGE_SENDBTN_CLICK:
                {
                    // A share needs a draft with at least one receiver; a missing draft, a null
                    // list and an empty list all give the same prompt.
                    if (Message4DProxy.Four4DMessageVO != null)
                    {
                        if (Message4DProxy.Four4DMessageVO.receiverList != null)
                        {
                            if (Message4DProxy.Four4DMessageVO.receiverList.Count > 0)
                            {
                                Send4DMessageVO vo3 = new Send4DMessageVO();
                                // The new VO refers to the draft's lists rather than copies of
                                // them; the title comes from the page's input field.
                                vo3.receiverList = Message4DProxy.Four4DMessageVO.receiverList;
                                vo3.fourDCollectionData = Message4DProxy.Four4DMessageVO.fourDCollectionData;
                                vo3.title = mediator.view.InputField.text;
                                vo3.type = 3;
                                proxy.ShareMessageSend(vo3);
                            }
                            else
                            {
                                SendNotification(GlobalPromptMediator.NAME, "请选择好友");
                            }
                        }
                        else
                        {
                            SendNotification(GlobalPromptMediator.NAME, "请选择好友");
                        }
                    }
                    else
                    {
                        SendNotification(GlobalPromptMediator.NAME, "请选择好友");
                    }
                    break;
                }
            //点击添加稿件，跳转到稿件筛选界面
            case Share4DMessageMediator.SHARE4DMESSAGE_ADD4DMESSAGEBTN_CLICK:
                {

                    DebugConsole.Log("我要去选稿件了");
                    // The picker is opened with the draft's current 4D list as its data.
                    OrginalMessageData messageData = new OrginalMessageData();
                    messageData.messagelist = Message4DProxy.Four4DMessageVO.fourDCollectionData;
                    UIViewVO viewVO9 = new UIViewVO("SelectMessage", UIType.LAYER_UI, messageData);
                    SendNotification(UIMediator.UI_SHOW_VIEW_DATA, viewVO9);
                    break;
                }
            //返回选好友界面，刷新数据信息
            case Share4DMessageMediator.SHARE4DMESSAGE_BACKADDFRIENDBTN_CLICK:
                {
                    // The returned user is added to the draft receivers by SaveReceiveList, which
                    // skips a repeated receiverId and stops at five.
                    User user = (User)notification.Body;
                    if (user != null)
                    {
                        DebugConsole.Log("收到用户信息了");
                    }
                    Message4DProxy.SaveReceiveList(user);
                    mediator.view.RefreshFriend(Message4DProxy.Four4DMessageVO);
                    break;
                }
            //选稿件界面返回回来，刷新数据信息
            case Share4DMessageMediator.SHARE4DMESSAGE_BACK4DMESSAGEBTN_CLICK:
                {
                    List<FourDCollection.FourDCollectionData> messagelist = (List<FourDCollection.FourDCollectionData>)notification.Body;
                    // The picker's list replaces the draft's: the old list is dropped, then each
                    // item is re-added, skipping repeated shareRecordIds.
                    Message4DProxy.Clear4DMessageList();
                    for (int i = 0; i < messagelist.Count; i++)
                    {
                        Message4DProxy.SaveFourDCollectionList(messagelist[i]);
                    }
                    DebugConsole.Log(Message4DProxy.Four4DMessageVO.fourDCollectionData.Count);
                    mediator.view.RefreshManuscript(Message4DProxy.Four4DMessageVO);
                    break;
                }
            case UIViewBase.EVENT_VIEW_ENTER:
                {
                    // Clearing first makes SaveMoreHotelVo adopt the new VO as the draft instead
                    // of merging, so its null receiverList is never iterated; setting vo to null
                    // afterwards only drops the local reference.
                    Message4DProxy.Clear4DMessageVO();
                    FourDCollection.FourDCollectionData data = (FourDCollection.FourDCollectionData)notification.Body;
                    Send4DMessageVO vo = new Send4DMessageVO();
                    List<FourDCollection.FourDCollectionData> fourDCollectiondata = new List<FourDCollection.FourDCollectionData>() {
                        data
                    };
                    vo.fourDCollectionData = fourDCollectiondata;
                    Message4DProxy.SaveMoreHotelVo(vo);
                    mediator.view.RefreshData(Message4DProxy.Four4DMessageVO);
                    vo = null;
                    break;
                }
            //点击分享成功
            case "net_api_succeedresource/shareRecord/v1/msg/add":
                {
                    // After a successful share the page jumps to MainMessage rather than going
                    // back one page.
                    SendNotification(GlobalPromptMediator.NAME, "消息分享成功");
                    SendNotification(UIMediator.UI_SHOW_VIEW, "MainMessage");
                    break;
                }
        }
    }
}
