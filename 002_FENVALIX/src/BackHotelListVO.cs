/*
 * One page of house records with paging numbers. Each Hotel gives village and address,
 * coordinates, rooms, area, picture, order id, status, a home flag and a home house id.
 */
using System.Collections.Generic;

public class BackHotelListVO
{
    public int pageNo;
    public int pageSize;
    public List<Hotel> records;
    public int totalCount;
    public int totalPage;
    public bool IsFirstPage()
    {
        return pageNo == 1;
    }

    /// <summary>
    /// Uses the same rule as the bill list: a totalCount of zero or less means last page, otherwise
    /// pageNo must equal totalPage.
    /// </summary>
    public bool IsLastPage()
    {
        if (totalCount > 0)
        {
            return pageNo == totalPage;
        }
        return true;
    }
}

public class Hotel
{
    public string houseId;
    public string villageName;
    public string addrFullInfo;
    public double longitude;
    public double latitude;
    public int roomNum;
    public double area;
    public string housePicUrl;
    public string orderId;
    public int status;
    public int isMyHome;
    public string homeHouseId;
}
