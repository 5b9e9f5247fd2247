//下载户图返回值（在用） （首次上传户图后）
public class BackUploadhousepicVO
{
    /// <summary>
    /// Filled by deserializing the result's datas in the upload-picture command.
    /// </summary>
    public string orderId;
    public int isFree;
}
