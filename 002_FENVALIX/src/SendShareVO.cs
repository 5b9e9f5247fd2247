using System.Collections.Generic;

/// <summary>
/// 分享参数
/// </summary>
public class HouseAndReciveData {
    /// <summary>
    /// Houses and receivers for one share, under a shared title.
    /// </summary>
    public List<string> houseShareList;
    public string title;
    public List<User> receiverList;
}
/// <summary>
/// A share request. periodDays of 0 means permanent; the other listed values are day counts.
/// </summary>
public class SendShareVO
{
    /// <summary>
    /// 历史信息
    /// </summary>
    public List<User> receiverList;
    /// <summary>
    /// 户型标识
    /// </summary>
    public List<string> houseShareList;
    /// <summary>
    /// 分享类型：0或者app分享，1为消息分享，2面对面分享，3为小区分享，4为房间分享
    /// </summary>
    public int type;
    /// <summary>
    ///title(string):标题：分享；二维消息显示，
    /// </summary>
    public string title;
    /// <summary>
    /// 自定义分享天数
    /// 0 永久
    /// 7 七天
    /// 30 30天
    ///90 90天
    ///180 180天
    ///730 730天
    /// </summary>
    public int periodDays;
}
