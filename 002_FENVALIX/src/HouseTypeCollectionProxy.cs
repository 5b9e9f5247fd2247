/*
 * Keeps the latest collected-house list result and merges later pages into it without repeating a
 * houseId.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;

/// <summary>
/// 收藏户型消息
/// </summary>
public class HouseTypeCollectionProxy : Proxy
{
    public const string NAME = "HouseTypeCollectionProxy";

    public HouseTypeCollectionProxy(string NAME = "", System.Object data = null) : base(NAME, data) { }


    /// <summary>
    /// 酒店列表数据
    /// </summary>
    public BackHotelListVO hotelVO { get; private set; }

    /// <summary>
    /// 清空户型列表
    /// </summary>
    public void ClearHotelVO()
    {
        // After clearing, the next SaveMoreHotelVo starts over from its argument.
        if (hotelVO != null)
        {
            hotelVO = null;
        }
    }

    /// <summary>
    /// The first result is kept as the given object. A page with a different pageNo adds only the
    /// records whose houseId is not already held, so A,B plus a page 2 of B,C gives A,B,C. A repeat
    /// of the same pageNo adds nothing, but the paging fields are still copied.
    /// </summary>
    public void SaveMoreHotelVo(BackHotelListVO vo)
    {
        if (hotelVO == null)
        {
            hotelVO = vo;
        }
        else
        {
            if (hotelVO.pageNo != vo.pageNo)
            {
                bool isAdd = false;
                for (int i = 0; i < vo.records.Count; i++)
                {
                    isAdd = false;
                    for (int j = 0; j < hotelVO.records.Count; j++)
                    {
                        if (vo.records[i].houseId == hotelVO.records[j].houseId)
                        {
                            isAdd = true;
                            break;
                        }
                    }
                    if (!isAdd)
                    {
                        hotelVO.records.Add(vo.records[i]);
                    }
                }
            }
            hotelVO.pageNo = vo.pageNo;
            hotelVO.totalCount = vo.totalCount;
            hotelVO.totalPage = vo.totalPage;
            hotelVO.pageSize = vo.pageSize;
        }

    }
}
