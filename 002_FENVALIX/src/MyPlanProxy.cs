/*
 * Holds the "My Plan" state that MyPlanCommand shares across notifications: the paged order
 * request and the currently selected house record.
 */
using UnityEngine;
/// <summary>
/// 我的计划代理类
/// </summary>
public class MyPlanProxy : PureMVC.Patterns.Proxy
{
    /// <summary>
    /// 名称
    /// </summary>
    public new const string NAME = "MyPlanProxy";

    public SendOrdersVO vo;

    /// <summary>
    /// The most recently selected record. The download, upload and payment results are applied to
    /// it.
    /// </summary>
    public MyPlan.HouseData data;

    /// <summary>
    /// 我的计划代理类构造函数
    /// </summary>
    public MyPlanProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }

    public void InitData()
    {
        // A new request object replaces the old one, so any earlier page number is discarded.
        vo = new SendOrdersVO();
        vo.pageNo = 1;
        vo.pageSize = 9;
    }

    public void AddpageNo()
    {
        // Requires InitData to have run first, because vo is null until then.
        vo.pageNo++;
    }
}
