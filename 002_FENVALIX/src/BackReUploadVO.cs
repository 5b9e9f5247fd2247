//重新传入户型返回值
public class BackReUploadVO
{
    public string houseId;
    public double area;
    public int roomNum;
    public string userUploadUrl;
    /// <summary>
    /// The location comes as separate province, city, county and village names, plus the village
    /// id, coordinates and address.
    /// </summary>
    public string provinceName;
    public string cityName;
    public string countyName;
    public string villageName;
    public string villageId;
    public double latitude;
    public double longitude;
    public string addr;
}
