/*
 * Maps one row of the resource table, holding house id, URL and local file path; the one-argument
 * constructor sets only the house id.
 */
using System.Collections;

    public class ResourceTable : SqliteTable
{
    /// <summary>
    /// 房源编号
    /// </summary>
    public string houseId;
    /// <summary>
    /// 接口url
    /// </summary>
    public string url;
    /// <summary>
    /// 本地存储文件全名
    /// </summary>
    public string path;
    public ResourceTable(string _url,string _path, string _houseId = null)
    {
        this.houseId = _houseId;
        this.url = _url;
        this.path = _path;
    }
    public ResourceTable(string _houseId)
    {
        this.houseId = _houseId;
    }

    /// <summary>
    /// Columns 0, 1 and 2 must be houseId, url and path, in that order.
    /// </summary>
    public override void ReciveData(ArrayList array)
    {
        //注意array里对应数据的位置
        this.houseId = array[0].ToString();
        this.url = array[1].ToString();
        this.path = array[2].ToString();
    }
}
