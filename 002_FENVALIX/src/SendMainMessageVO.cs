using System.Collections.Generic;

/// <summary>
/// 二维消息传入参数
/// </summary>
public class SendMainMessageVO
{
    /// <summary>
    ///页码
    /// </summary>
    public int pageNO;
    /// <summary>
    /// 页数
    /// </summary>
    public int pageSize;
    /// <summary>
    /// 对方id
    /// </summary>
    public int appId;

    /// <summary>
    ///二维消息分类 0 一对一消息  1 组队消息 :2群通知  3 系统消息
    /// </summary>
    public int type;

    /// <summary>
    /// 消息类型 4D数据（4）房型哎数据（5）
    /// </summary>
    public int Msgtype;
}

/// <summary>
/// 储存原始消息数据
/// </summary>
public class OrginalMessageData
{
    /// <summary>
    /// Pairs a fetched message list with the tab and type tab it was fetched for.
    /// </summary>
    public QMessageTab CurrentTab;

    public MessageTypeTab CurrentTypeTab;
    public List<FourDCollection.FourDCollectionData> messagelist;
}
