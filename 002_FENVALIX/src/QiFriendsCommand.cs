/*
 * Carries out actions for the friend-list screen, chosen by notification.Type among names made of
 * "QiFriendsMediator" plus an action. It needs QiFriendsMediator and AppProxy from the facade and
 * returns early if either is missing. List data comes from a separate QiFriendsProxy, also fetched
 * on first use. Filter clicks ask that proxy for a filtered QiFriendsVO and send it back as
 * "QiFriendsMediatordata_change". Other branches open views, send a request through AppProxy, show
 * a prompt, or hand a friend to the chat handler.
 */
using PureMVC.Interfaces;
using System;

/// <summary>
/// 琦友界面的命令对象
/// </summary>
public class QiFriendsCommand : PureMVC.Patterns.SimpleCommand
{

    public new const string NAME = "QiFriendsCommand";

    //视图的中介对象
    private QiFriendsMediator _mediator;

    //数据对象
    private AppProxy _proxy;
    /// <summary>
    /// Execute does not check this proxy. If "QiFriendsProxy" is not registered, every branch that
    /// uses selfproxy throws NullReferenceException.
    /// </summary>
    private QiFriendsProxy _selfproxy;

    public QiFriendsCommand() : base()
    {
        
    }
    public override void Execute(INotification notification)
    {
        //判断相关对象，OK则往下执行
        if (this.mediator == null)
        {
            return;
        }

        if (this.proxy == null)
        {
            return;
        } 
        
        switch (notification.Type)
        {
            case "QiFriendsMediatoraddfriend_click":
                //发送模块名称 
                SendNotification("ui_show_view", "AddFriend");

                break;
            case "QiFriendsMediatoraddnewfriend_click":
                 
                // Only sends the request through AppProxy. No list data is pushed to the view from
                // this branch.
                this.proxy.Send_Newfriend();

                break; 
            case "QiFriendsMediatorroundany_click":
                DebugConsole.Log("串门");
                this.SendNotification("GlobalPromptMediator", "此功能暂未开放");


                break;

            case "QiFriendsMediatorqifriendimage_click":
                // The body is passed on as a string for the profile page on LayerUI. A null body
                // makes ToString throw here.
                this.SendNotification("ui_show_view_data", new UIViewVO(QFriendDataPage.NAME, "LayerUI", notification.Body.ToString()));

                break;

            case "QiFriendsMediatorqifriendmessage_click":
                DebugConsole.Log("发送消息");
                // After the prompt, the branch still looks up the friend by the body string and
                // hands the result to "WyImHandle" with type "IM_OpenChatRoom".
                this.SendNotification("GlobalPromptMediator", "此功能暂未开放");
               
                DebugConsole.Log(notification.Body.ToString());
                QiFriend qiFriend = this.selfproxy.GetQiFriend(notification.Body.ToString());
                SendNotification("WyImHandle", qiFriend, "IM_OpenChatRoom");
                break; 
            case "QiFriendsMediatorall_click":
               
                // Each filter passes its own click name to ScreenQiFriend, which takes that name
                // as the filter key. The result always goes back under the same data-change name
                // and "QiFriendsMediator" type.
                QiFriendsVO allvo = this.selfproxy.ScreenQiFriend("QiFriendsMediatorall_click");
                SendNotification("QiFriendsMediatordata_change", allvo, "QiFriendsMediator");


                break; 
            case "QiFriendsMediatorqhome_click":
               
                QiFriendsVO qhomevo = this.selfproxy.ScreenQiFriend("QiFriendsMediatorqhome_click");
                SendNotification("QiFriendsMediatordata_change", qhomevo, "QiFriendsMediator");


                break;


            case "QiFriendsMediatorqfriend_click":
               
                QiFriendsVO qfriendvo = this.selfproxy.ScreenQiFriend("QiFriendsMediatorqfriend_click");
                SendNotification("QiFriendsMediatordata_change", qfriendvo, "QiFriendsMediator");


                break;
            case "QiFriendsMediatorpassengerflow_click":
                
                QiFriendsVO passengerflowvo = this.selfproxy.ScreenQiFriend("QiFriendsMediatorpassengerflow_click");
                SendNotification("QiFriendsMediatordata_change", passengerflowvo, "QiFriendsMediator");


                break; 
            case "QiFriendsMediatorsearch_click":
                SendNotification("ui_show_view", "Search", "LayerPopup");
                 
                break;
            // This case matches the type. The notification sent below uses the same string as its
            // name and "QiFriendsMediator" as its type, so it does not match this case again.
            case "QiFriendsMediatordata_change":
                 
                // Init rebuilds the full unfiltered list.
                QiFriendsVO alldatavo = this.selfproxy.Init();
                SendNotification("QiFriendsMediatordata_change", alldatavo, "QiFriendsMediator");

                break;

            case "QiFriendsMediatorimdata":

                QiFriendsVO imdata = this.selfproxy.ReshListStruct();
                // When ReshListStruct returns null nothing is sent, and the view keeps its current
                // list.
                if (imdata!=null)
                {
                    SendNotification("QiFriendsMediatordata_change", imdata, "QiFriendsMediator");
                }

                
                break;
        }
    }

    /// <summary>
    /// 视图Mediator对象
    /// </summary>
    public QiFriendsMediator mediator
    {
        get
        {
            // Cached only after a non-null lookup. A failed lookup is tried again on the next
            // access.
            if (this._mediator == null)
            {
                this._mediator = Facade.RetrieveMediator("QiFriendsMediator") as QiFriendsMediator;
            }
            return this._mediator;
        }
    }

    /// <summary>
    ///  数据Proxy对象
    /// </summary>
    public AppProxy proxy
    {
        get
        {
            if (this._proxy == null)
            {
                this._proxy =(Facade.RetrieveProxy("AppProxy") as AppProxy);
            }
            return this._proxy;
        }
    }
    /// <summary>
    ///  数据Proxy对象
    /// </summary>
    private QiFriendsProxy selfproxy
    {
        get
        {
            if (this._selfproxy == null)
            {
                // Looked up by the literal name "QiFriendsProxy" and cached once found, the same
                // way as the other two properties.
                this._selfproxy = (Facade.RetrieveProxy("QiFriendsProxy") as QiFriendsProxy);
            }
            return this._selfproxy;
        }
    }
}
