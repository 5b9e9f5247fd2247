/*
 * OpenCamera keeps the event name in a field, and the native callback reads it later. A second
 * OpenCamera before the reply makes that reply go out under the newer name. Only on Android is the
 * native camera opened; elsewhere just the name is stored.
 */
using System.IO;
using RALNOZA.Core.Manager;
using UnityEngine;

/// <summary>
/// 调用手机的相机/相册取一张图片：原生端选好后以 UnitySendMessage("QC_SDK", "BackImagePathToUnity", 图片路径) 回调，
/// 读出图片后以 OpenCamera 给定的事件名派发 BackPhotoAlbumImageVO；路径为空表示取消，不派发。
/// </summary>
public class QC_SDK : TMonoSingleton<QC_SDK>
{
    private string callbackEvent;

    public void OpenCamera(string callbackEvent)
    {
        this.callbackEvent = callbackEvent;
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.CallStatic("OpenCamera");
        }
    }

    public void BackImagePathToUnity(string path)
    {
        if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(callbackEvent))
        {
            return;
        }
        BackPhotoAlbumImageVO vo = new BackPhotoAlbumImageVO();
        vo.ImagePath = path;
        // Reads the whole file at once. If the path can't be read, the exception leaves the method
        // and no event is sent.
        vo.ImageData = File.ReadAllBytes(path);
        QCMessageManager.instance.Dispatch(callbackEvent, vo);
    }
}
