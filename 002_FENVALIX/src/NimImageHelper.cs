/*
 * Reads the width and height of image bytes and stores them with the path as the shared pending
 * image. It then marks the next message as an image and dispatches to ChatCommand.
 */
using RALNOZA.Core.Manager;
using UnityEngine;

/// <summary>
/// 读出相册图片的宽高，记到 AppProxy.WYIM_ImageData，再通知聊天命令发送这张图片
/// </summary>
public class NimImageHelper : TSingleton<NimImageHelper>
{
    public void GetImageSize(string path, byte[] data)
    {
        // LoadImage resizes this texture to the decoded image.
        Texture2D texture = new Texture2D(2, 2);
        texture.LoadImage(data);
        ChatImageData image = new ChatImageData();
        image.imgPath = path;
        image.imgData = data;
        image.imgWidth = texture.width;
        image.imgHeight = texture.height;
        AppProxy.instance.WYIM_ImageData = image;
        AppProxy.instance.NimMessageType = NIM.NIMMessageType.kNIMMessageTypeImage;
        QCMessageManager.instance.Dispatch(ChatCommand.NAME, image, ChatMediator.IM_GET_IMAGE_ZOOM);
    }
}
