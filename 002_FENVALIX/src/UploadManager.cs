/*
 * Sends each image upload as one network request and turns the server's reply into a notification.
 * It is reached through a lazily created shared instance, and each Add call holds no state between
 * uploads.
 */
using System.Collections.Generic;
using RALNOZA.Core.Main;
using RALNOZA.Manager.Net;
using RALNOZA.Core.Manager;

/// <summary>
/// 图片上传：以 multipart 表单发到 "Upload" 服务器的上传接口（字段 moduleName + 图片）。
/// 成功后分享截图（sharehouse）发 "QCHomeUI_GetUrlOk"（地址），其余发 "upload_finished_event"（List&lt;UploadResponseVO&gt;）；
/// 失败走 "parse_error_event"。
/// </summary>
public class UploadManager
{
    private static UploadManager _instance;

    public static UploadManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UploadManager();
            }
            return _instance;
        }
    }

    public void Add(UploadVO vo)
    {
        QCNetRequest request = new QCNetRequest();
        request.serverName = "Upload";
        request.api = NetAPI.UPLOAD;
        request.AddData("moduleName", vo.moduleName);
        // The image goes in a field named after the file; for example, imgName "cover" gives
        // "cover.png".
        request.AddData(vo.imgName + ".png", vo.data);
        QCNetManager.instance.Add(request, (QCResultVO result) =>
        {
            List<UploadResponseVO> list = JsonHelper.DeSerialize<List<UploadResponseVO>>(result.datas);
            // A reply that fails to parse becomes an empty list, so the branches below never see
            // null.
            if (list == null)
            {
                list = new List<UploadResponseVO>();
            }
            if (vo.moduleName == "sharehouse")
            {
                if (list.Count > 0)
                {
                    // Only the last entry's visitUrl is sent, and an empty list sends nothing.
                    QCFacade.Instance().SendNotification("QCHomeUI_GetUrlOk", list[list.Count - 1].visitUrl, null);
                }
            }
            else
            {
                QCFacade.Instance().SendNotification("upload_finished_event", list, null);
            }
        });
    }
}
