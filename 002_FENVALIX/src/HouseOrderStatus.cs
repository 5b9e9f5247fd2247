/// <summary>
/// 订单状态（与服务器 orderStatus 的值相同；4 到 6 只在本地使用）
/// </summary>
public enum HouseOrderStatus
{
    NoUploadType = -1,  //去上传
    Waitpay = 0,        //去支付
    Wait = 1,           //准备下载
    Making = 2,         //准备完成
    Wdown = 3,          //可下载
    Downing = 4,        //下载中
    DownOver = 5,       //下载完成
    DownFail = 6,       //下载失败
}
