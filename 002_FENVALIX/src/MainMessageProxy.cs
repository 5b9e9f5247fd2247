/*
 * Holds the paged message query and the id of a pending delete for MainMessageCommand. The query
 * starts from the defaults set in InitData and is changed by tab and page calls. Its Msgtype,
 * which replies are matched against, is derived from appId and type on each read.
 */
using PureMVC.Patterns;
using MainMessage;

public class MainMessageProxy : Proxy
{
    public new const string NAME = "MainMessageProxy";

    private SendMainMessageVO _vo;

    public string CurrentId;
    public MainMessageProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }

    public SendMainMessageVO vo
    {
        get
        {
            // Msgtype is recomputed on every read as appId * 10 + type, so appId 6 and type 2 give
            // 62. A null query is rebuilt with the defaults instead.
            if (_vo != null)
            {
                _vo.Msgtype = _vo.appId * 10 + _vo.type;
            }
            else
            {
                InitData();
            }
            return _vo;
        }

        set
        {
            _vo = value;
        }
    }

    public void InitData()
    {
        _vo = new SendMainMessageVO();
        _vo.pageNO = 1;
        _vo.pageSize = 12;
        _vo.appId = 7;
        _vo.type = 1;
        // 71 equals 7 * 10 + 1 for the defaults above.
        _vo.Msgtype = 71;
    }

    public void SetPageNo()
    {
        _vo.pageNO++;
    }
    /// <summary>
    /// 重新设置tab按钮
    /// </summary>
    /// <param name="currenttab"></param>
    public void ReshTabData(string currenttab, string currenttypetab)
    {

        // Every tab change starts again at page 1. Null, empty or unknown tab names leave appId
        // and type as they were.
        _vo.pageNO = 1;
        if (!string.IsNullOrEmpty(currenttab))
        {
            switch (currenttab)
            {
                case "MainMessageMediatorqmerchant_click":
                    _vo.appId = 7;
                    break;
                case "MainMessageMediatorqhome_click":
                    _vo.appId = 9;
                    break;
                case "MainMessageMediatorqfriend_click":
                    _vo.appId = 6;
                    break;
            }
        }
        if (!string.IsNullOrEmpty(currenttypetab))
        {
            switch (currenttypetab)
            {
                case "MainMessageMediatorfour_click":
                    _vo.type = 1;
                    break;
                case "MainMessageMediatortwod_click":
                    _vo.type = 2;
                    break;
                case "MainMessageMediatorqfamily_click":
                    /////暂无使用
                    break;
            }
        }
    }

    public FourDCollection.FourDCollectionData GetMessage(MainMessageData data)
    {
        FourDCollection.FourDCollectionData data1 = new FourDCollection.FourDCollectionData(data.id, data.coverUrl);
        return data1;
    }
}
