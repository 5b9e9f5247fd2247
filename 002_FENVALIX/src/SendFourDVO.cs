using System;

/// <summary>
/// 4d消息传入参数
/// </summary>
public class SendFourDVO
{
    /// <summary>
    /// Paging fields come first, then the title filter and the shared and type flags.
    /// </summary>
    public int pageNo;
    public int pageSize;
    public string title;
    /// <summary>
    /// 是否被自己分享
    /// </summary>
    public int isShared;
    /// <summary>
    /// 消息类型：Type==0时为4d全景数据,Type=1时为房型数据;
    /// </summary>
    public int MsgType;

}
