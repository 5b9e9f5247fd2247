/*
 * One page of bill records along with its paging numbers.
 */
using System.Collections.Generic;

public class BackBillListVO
{
    public int pageNo;
    public int pageSize;
    public List<BillVO> records;
    public int totalCount;
    public int totalPage;
    public bool IsFirstPage()
    {
        return pageNo == 1;
    }

    /// <summary>
    /// A totalCount of zero or less counts as the last page. Otherwise pageNo must equal totalPage
    /// exactly, so page 3 of 3 gives true and page 4 of 3 gives false.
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

public class BillVO
{
    public double afterAmount;
    public double amount;
    public string id;
    public int type;
    public string createTime;
}
