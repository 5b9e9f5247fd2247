/// <summary>
/// 获取订单传入参数
/// </summary>
public class SendOrdersVO
{
    public int pageNo;
    public int pageSize;
}

/// <summary>
/// Pairs an upload-picture VO with a MyPlan.HouseData record.
/// </summary>
public class UpHouseVO
{
    public UploadHousePicVO uppicvo;
    public MyPlan.HouseData housedata;
}
