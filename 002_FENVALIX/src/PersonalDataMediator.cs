using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;

/// <summary>
/// Forwards profile page events to PersonalDataCommand, passing the event name as the type.
/// </summary>
public class PersonalDataMediator : PureMVC.Patterns.Mediator
{
    public new const string NAME = "PersonalDataMediator";
    //退出按钮
    public const string PERSONALDATA_BACKBTN_CLICK = "personaldata_backbtn_click";
    //更多按钮
    public const string PERSONALDATA_MOREBTN_CLICK = "personaldata_morebtn_click";
    public const string PERSONALDATA_MYNICKNAME_CLICK = "personaldata_mynickname_click";
    //个人头像
    public const string PERSONALDATA_PERSONPHOTOBTN_CLICK = "personaldata_personphotobtn_click";
    //ID图片
    public const string PERSONALDATA_QCIDTEST_CLICK = "personaldata_qcidtest_click";
    //请求头像地址
    public const string PERSONALDATA_AVATAR_UPLOAD = "personaldata_avatar_upload";
    public const string PERSONALDATA_IMAGEBTN_CLICK = "personaldata_imagebtn_click";
    /// <summary>
    /// Defaults to NAME so the command's RetrieveMediator(NAME) finds it when no name is given.
    /// </summary>
    public PersonalDataMediator(string mediatorName = NAME, object viewComponent = null) : base(mediatorName, viewComponent) { }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            PERSONALDATA_BACKBTN_CLICK,
            PERSONALDATA_ONENTER_EVENT,
            PERSONALDATA_MOREBTN_CLICK,
            PERSONALDATA_MYNICKNAME_CLICK,
            PERSONALDATA_PERSONPHOTOBTN_CLICK,//点击图片
            PERSONALDATA_QCIDTEST_CLICK,
            PERSONALDATA_IMAGEBTN_CLICK,
            PERSONALDATA_AVATAR_UPLOAD,
            UPLOAD_FINISHED_EVENT,
            NET_CHANGEAVATAR_SUCCESSED
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case PERSONALDATA_BACKBTN_CLICK:           //返回按钮
                SendNotification(PersonalDataCommand.NAME, null, PERSONALDATA_BACKBTN_CLICK);
                break;
            case PERSONALDATA_MOREBTN_CLICK:
                SendNotification(PersonalDataCommand.NAME, null, PERSONALDATA_MOREBTN_CLICK);
                break;
            case PERSONALDATA_MYNICKNAME_CLICK:
                SendNotification(PersonalDataCommand.NAME, null, PERSONALDATA_MYNICKNAME_CLICK);
                break;
            case PERSONALDATA_PERSONPHOTOBTN_CLICK:
                SendNotification(PersonalDataCommand.NAME, null, PERSONALDATA_PERSONPHOTOBTN_CLICK);
                break;
            case PERSONALDATA_QCIDTEST_CLICK:
                SendNotification(PersonalDataCommand.NAME, null, PERSONALDATA_QCIDTEST_CLICK);
                break;
            case PERSONALDATA_ONENTER_EVENT:
                SendNotification(PersonalDataCommand.NAME, notification.Body, PERSONALDATA_ONENTER_EVENT);
                break;
            case PERSONALDATA_IMAGEBTN_CLICK:
                SendNotification(PersonalDataCommand.NAME, null, PERSONALDATA_IMAGEBTN_CLICK);
                break;
            case PERSONALDATA_AVATAR_UPLOAD:
                SendNotification(PersonalDataCommand.NAME, notification.Body, PERSONALDATA_AVATAR_UPLOAD);
                break;
            case UPLOAD_FINISHED_EVENT:
                // The type here is NAME plus the event, so it is not equal to
                // "upload_finished_event", the string the command matches.
                SendNotification(PersonalDataCommand.NAME, notification.Body, NAME + UPLOAD_FINISHED_EVENT);
                break;
            case NET_CHANGEAVATAR_SUCCESSED:
                SendNotification(PersonalDataCommand.NAME, notification.Body, NET_CHANGEAVATAR_SUCCESSED);
                break;
        }
    }

    //获取View组件
    public PersonalDataPage view
    {
        // A hard cast, so a wrong view component throws here instead of returning null.
        get { return (PersonalDataPage)ViewComponent; }
    }
}
