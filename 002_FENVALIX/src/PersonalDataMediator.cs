/*
 * Relays the personal-data screen's events to PersonalDataCommand. It listens for six button
 * clicks, view entry, the camera-image result, upload completion and the avatar-update API
 * success, and re-sends each under the command's NAME with the original name as the notification
 * type. Bodies are forwarded only for the events that carry data, namely view entry, the image
 * bytes, the upload responses and the API result. Unlike the sibling mediators, the constructor
 * defaults mediatorName to NAME, so the mediator is registered under that name even when no name
 * is passed.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;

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
    /// <summary>
    /// Dispatched when the enlarged image is tapped; the command hides BgIma in response.
    /// </summary>
    public const string PERSONALDATA_IMAGEBTN_CLICK = "personaldata_imagebtn_click";
    /// <summary>
    /// Because mediatorName defaults to NAME, the command's RetrieveMediator(NAME) lookup matches
    /// without the caller passing a name.
    /// </summary>
    public PersonalDataMediator(string mediatorName = NAME, object viewComponent = null) : base(mediatorName, viewComponent) { }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            PERSONALDATA_BACKBTN_CLICK,
            UIViewBase.EVENT_VIEW_ENTER,
            PERSONALDATA_MOREBTN_CLICK,
            PERSONALDATA_MYNICKNAME_CLICK,
            PERSONALDATA_PERSONPHOTOBTN_CLICK,//点击图片
            PERSONALDATA_QCIDTEST_CLICK,
            PERSONALDATA_IMAGEBTN_CLICK,
            PERSONALDATA_AVATAR_UPLOAD,
            "upload_finished_event",
            "net_api_succeeduser/info/v1/avatar/update"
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
            // Here the body is kept, while click cases pass null.
            case UIViewBase.EVENT_VIEW_ENTER:
                SendNotification(PersonalDataCommand.NAME, notification.Body, UIViewBase.EVENT_VIEW_ENTER);
                break;
            case PERSONALDATA_IMAGEBTN_CLICK:
                SendNotification(PersonalDataCommand.NAME, null, PERSONALDATA_IMAGEBTN_CLICK);
                break;
            case PERSONALDATA_AVATAR_UPLOAD:
                // Forwards the camera result, whose body the command casts to
                // BackPhotoAlbumImageVO.
                SendNotification(PersonalDataCommand.NAME, notification.Body, PERSONALDATA_AVATAR_UPLOAD);
                break;
            case "upload_finished_event":
                // The body is the list of upload responses, which the command casts to
                // List<UploadResponseVO>.
                SendNotification(PersonalDataCommand.NAME, notification.Body, "upload_finished_event");
                break;
            case "net_api_succeeduser/info/v1/avatar/update":
                // The type sent here is the full API event name, and it becomes the Type the
                // command switches on.
                SendNotification(PersonalDataCommand.NAME, notification.Body, "net_api_succeeduser/info/v1/avatar/update");
                break;
        }
    }

    //获取View组件
    public PersonalDataPage view
    {
        // Uses a direct cast, so a view component of another type throws InvalidCastException
        // instead of yielding null as the sibling mediators do.
        get { return (PersonalDataPage)ViewComponent; }
    }
}
