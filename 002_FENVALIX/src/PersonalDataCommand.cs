/*
 * Carries out the personal-data screen's actions: navigation, showing and hiding the ID image,
 * opening the nickname page, and a multi-step avatar change. Each step is a separate notification
 * that PersonalDataMediator forwards under this command's name with the original name in Type. The
 * avatar flow runs in order: the camera returns image bytes, the bytes are queued for upload, the
 * upload result's URL is trimmed to a path, and the server is asked to change the avatar. The
 * trimmed path is kept on the view as str so that the later avatar-update step can reuse it.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;

public class PersonalDataCommand:PureMVC.Patterns.SimpleCommand
{

    public new const string NAME = "PersonalDataCommand";
    PersonalDataMediator _mediator;
    public PersonalDataMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(PersonalDataMediator.NAME) as PersonalDataMediator;
            }
            return _mediator;
        }
    }

    AppProxy _proxy;
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            }
            return _proxy;
        }
    }

    /// <summary>
    /// Holds the visitUrl from the most recent upload-finished event.
    /// </summary>
    private string picUrl;
    public override void Execute(INotification notification)
    {
        if (mediator == null)
        {
            return;
        }
        if (proxy == null)
        {
            return;
        }
        // Switches on Type because the mediator puts the original event name there.
        switch (notification.Type)
        {
            case PersonalDataMediator.PERSONALDATA_BACKBTN_CLICK:          //返回按钮
                SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                break;
            case PersonalDataMediator.PERSONALDATA_MOREBTN_CLICK:
                SendNotification(GlobalPromptMediator.NAME,"此功能暂未开放");
                break;
            case PersonalDataMediator.PERSONALDATA_MYNICKNAME_CLICK:
                SendNotification(UIMediator.UI_SHOW_VIEW, "SettingName");
                break;
            case PersonalDataMediator.PERSONALDATA_PERSONPHOTOBTN_CLICK:        //点击图片
                // The tag passed to OpenCamera is the notification name under which the picked
                // image comes back to this command.
                TMonoSingleton<QC_SDK>.Instance.OpenCamera(PersonalDataMediator.PERSONALDATA_AVATAR_UPLOAD);
                break;
            case PersonalDataMediator.PERSONALDATA_QCIDTEST_CLICK:
                // The ID-image button shows BgIma, and the image button case below hides it again.
                mediator.view.BgIma.gameObject.SetActive(true);
                break;
            case "view_enter_event":
                // Fills the view from the user info already cached on AppProxy; the notification
                // body is not used.
                mediator.view.SetData(proxy.getalluserinfoVO);
                break;
            case PersonalDataMediator.PERSONALDATA_IMAGEBTN_CLICK:
                mediator.view.BgIma.gameObject.SetActive(false);
                break;
            case PersonalDataMediator.PERSONALDATA_AVATAR_UPLOAD:
                DebugConsole.Log("已获得图片");
                BackPhotoAlbumImageVO vo = notification.Body as BackPhotoAlbumImageVO;
                var bytes = vo.ImageData;
                // A BackPhotoAlbumImageVO without ImageData stops here, before the avatar or the
                // upload queue is touched.
                if(bytes == null)
                {
                    return;
                }
                // The local avatar is updated right away from the picked bytes, before the upload
                // finishes.
                mediator.view.Avatar.sprite = ImageHelper.GetSprite(bytes, 48, 48);
                UploadManager.instance.Add(new UploadVO(EResourcesModuleNameType.Portrait, "avatar", string.Empty, bytes));
                break;
            case "upload_finished_event":
                List<UploadResponseVO> list = ((List<UploadResponseVO>)notification.Body);
                // When several responses arrive, only the last entry's visitUrl is kept in picUrl.
                foreach (var ses in list)
                {
                    picUrl = ses.visitUrl;
                }
                //获得的链接截取  再截取前缀
                DebugConsole.Log(picUrl);

                /******
                 * 先找到resource的位置，取其末端
                 * 
                 * 再从这段末端字符位置开始截取
                 */
                int result = picUrl.IndexOf("resource") + "resource".Length;
                // Keeps the part after the first "resource"; for example, "x/resource/a.png" gives
                // index 2 plus 8, which is 10, so str becomes "/a.png". Without "resource",
                // IndexOf returns -1 and the cut starts at index 7.
                mediator.view.str = picUrl.Substring(result);
                DebugConsole.Log(mediator.view.str);
                // Storing the path on the view rather than in a local variable lets the later
                // avatar-update case reuse it.
                proxy.ChangeAvatar(mediator.view.str);
                break;
            case "user/info/v1/avatar/update":
                // Sends the path stored during the upload-finished step to ChangeAvatarUrl.
                proxy.ChangeAvatarUrl(mediator.view.str);
                DebugConsole.Log(mediator.view.str);
                DebugConsole.Log("头像修改成功");
                break;
        }
    }
}
