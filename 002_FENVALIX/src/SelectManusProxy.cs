/*
 * Keeps the query parameters for the manus list and the records the user has chosen. InitData
 * creates both the query and the list, so it has to run before any other method here. Changing the
 * tab or the title restarts the query at page 1, and SetPageNo moves it forward one page at a
 * time.
 */
using SelectManus;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 切换阳光社区大管家
/// </summary>
public class SelectManusProxy : Proxy
{

    public new const string NAME = "SelectManusProxy";


    /// <summary>
    /// The query object that SelectManusCommand sends through AppProxy.
    /// </summary>
    public SendFourDVO vo;                          //查询参数
    public List<QFourData> list;                    //选择的q4信息
    public SelectManusProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
    #region 方法
    /// <summary>
    /// 重置
    /// </summary>
    /// <param name="tab"></param>
    public void ReshTabData(QFourDTab tab)
    {
        // Switching tabs restarts at page 1. isShared is 2 for all, 1 for shared and 0 for
        // unshared.
        vo.pageNo = 1;
        switch (tab)
        {
            case QFourDTab.All:
                vo.isShared = 2;
                break;
            case QFourDTab.SendOut:
                vo.isShared = 1;
                break;
            case QFourDTab.UnSend:
                vo.isShared = 0;
                break;
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitData()
    {
        vo = new SendFourDVO()
        {
            pageSize = 10,
            title = string.Empty,
            pageNo = 1,
            isShared = 2
        };

        list = new List<QFourData>();
    }

    /// <summary>
    /// 添加数据
    /// </summary>
    public void AddData(QFourData data)
    {
        // No check is made for duplicates, so picking a record twice adds it twice.
        list.Add(data);
    }
    /// <summary>
    /// 重置搜索
    /// </summary>
    /// <param name="title"></param>
    public void SetTitle(string title)
    {
        vo.title = title;
        // A new title starts again from page 1.
        vo.pageNo = 1;
    }

    /// <summary>
    /// 刷新页面数
    /// </summary>
    public void SetPageNo()
    {
        // For example, page 1 becomes page 2.
        vo.pageNo++;
    }
    #endregion
}
