/*
 * Holds the bill list shown on the asset page across paged replies. Later pages are merged into
 * the first, and the list is cleared when the page is entered again.
 */
using UnityEngine;
using PureMVC.Patterns;

public class MyAssetsProxy : Proxy
{
    public new const string NAME = "MyAssetsProxy";

    public MyAssetsProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }

    /// <summary>
    /// Null until the first page is saved, and again after ClearBillVO.
    /// </summary>
    public BackBillListVO billVO { get; private set; }

    public void ClearBillVO()
    {
        if (this.billVO != null) { this.billVO = null; }
    }

    /// <summary>
    /// 账单请求
    /// </summary>
    /// <param name="vo"></param>
    public void SaveMoreBillVO(BackBillListVO vo)
    {
        if (this.billVO == null)
        {
            this.billVO = vo;
        }
        else
        {
            // A reply with the same page number adds no records and only refreshes the paging
            // fields. Records whose id is already held are skipped: holding ids 1 and 2, a page
            // with ids 2 and 3 appends only 3.
            if (this.billVO.pageNo != vo.pageNo)
            {
                bool isNew = false;
                for (int i = 0; i < vo.records.Count; i++)
                {
                    isNew = false;
                    for (int j = 0; j < this.billVO.records.Count; j++)
                    {
                        if (vo.records[i].id == this.billVO.records[j].id)
                        {
                            // At this point isNew being true means a matching id was found, so the
                            // record is not added.
                            isNew = true;
                            break;
                        }
                    }
                    if (!isNew)
                    {
                        this.billVO.records.Add(vo.records[i]);
                    }
                }
            }
            this.billVO.pageNo = vo.pageNo;
            this.billVO.totalCount = vo.totalCount;
            this.billVO.totalPage = vo.totalPage;
            this.billVO.pageSize = vo.pageSize;
        }
    }
}
