/*
 * Converts one page of plan orders from OrdersDetails records into Order objects inside a
 * LocalMyPlanOrders, keeping the paging numbers as they are.
 */
using System.Collections.Generic;

public class BackMyPlanVO
{
    public int pageNo;
    public int pageSize;
    public int totalCount;
    public int totalPage;
    public List<OrdersDetails> records = new List<OrdersDetails>();
    /// <summary>
    /// Copies each record field by field, in order. createTime and orderType are not copied, so
    /// every Order's orderType stays 0. Since records starts as an empty list, calling Stores on an
    /// unfilled object returns empty orders and zero paging values. For example, a record with
    /// roomNum 3 and payAmount 99.5 becomes an Order with the same values.
    /// </summary>
    public LocalMyPlanOrders Stores()
    {
        LocalMyPlanOrders ret = new LocalMyPlanOrders();
        ret.pageNo = pageNo;
        ret.pageSize = pageSize;
        ret.totalCount = totalCount;
        ret.totalPage = totalPage;
        for (int i = 0; i < records.Count; i++)
        {
            Order ord = new Order();
            ord.area = records[i].area;
            ord.houseId = records[i].houseId;
            ord.housePicUrl = records[i].housePicUrl;
            ord.orderId = records[i].orderId;
            ord.orderNo = records[i].orderNo;
            ord.orderStatus = records[i].orderStatus;
            ord.payAmount = records[i].payAmount;
            ord.roomNum = records[i].roomNum;
            ord.userUploadUrl = records[i].userUploadUrl;
            ord.villageName = records[i].villageName;
            ret.orderslist.Add(ord);
        }
        return ret;
    }
}

public class OrdersDetails
{
    public string createTime;
    public double area;
    public string houseId;
    public string userUploadUrl;
    public string orderId;
    public string orderNo;
    public int orderStatus;
    public int orderType;
    public double payAmount;
    public int roomNum;
    public string villageName;
    public string housePicUrl;
}

public class LocalMyPlanOrders {
    public int pageNo;
    public int pageSize;
    public int totalCount;
    public int totalPage;
    public List<Order> orderslist = new List<Order>();
}
public class Order {
    public double area;
    public string houseId;
    public string userUploadUrl;
    public string orderId;
    public string orderNo;
    public int orderStatus;
    public double payAmount;
    public int roomNum;
    public string villageName;
    public string housePicUrl;
    public int orderType;
}
