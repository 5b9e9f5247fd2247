//上传失败重新执行资源更新队列方法
public class SendReUploadVO
{    
    /// <summary>
    /// Only the house id is carried, and it starts null.
    /// </summary>
    public string houseId;
}
