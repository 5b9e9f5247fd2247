/*
 * Keeps the family message state: the selected tab pair sent with the MainMessage view, and the
 * paging request for the message list. InitData rebuilds both, and ReshTabData creates them when
 * vo is missing.
 */
using PureMVC.Patterns;

public class QFamilyProxy
    :Proxy
{
    public const string NAME = "QFamilyProxy";

    public OrginalMessageData vo;
    
    public SendFamilyVO familyvo;


    public QFamilyProxy(string NAME = "",object data = null)
        : base(NAME, data)
    {
        
    }

    /// <summary>
    /// Resets to no tab selected and to page 1 of 12 rows, discarding any earlier page count.
    /// </summary>
    public void InitData()
    {
        vo = new OrginalMessageData();
        vo.CurrentTab = QMessageTab.None;
        vo.CurrentTypeTab = MessageTypeTab.None;

        familyvo = new SendFamilyVO();
        familyvo.pageNo = 1;
        familyvo.pageSize = 12;
    }

    /// <summary>
    /// Needs familyvo from InitData; each call moves the request on by one page.
    /// </summary>
    public void SetPageNo()
    {
        familyvo.pageNo++;
    }

    /// <summary>
    /// A null or unknown value sets its tab to None, so ReshTabData(null, FOURD_CLICK) gives
    /// CurrentTab None and CurrentTypeTab FourDTab. QFAMILY_CLICK as the second argument keeps the
    /// current type tab.
    /// </summary>
    public void ReshTabData(string currenttab,string currenttypetab)
    {
        if(vo == null)
        {
            InitData();
        }


        switch(currenttab)
        {
            case QFamilyMediator.QMERCHANT_CLICK:
                vo.CurrentTab = QMessageTab.QMerchantTab;
                break;
            case QFamilyMediator.QHOME_CLICK:
                vo.CurrentTab = QMessageTab.QHomeTab;
                break;
            case QFamilyMediator.QFRIEND_CLICK:
                vo.CurrentTab = QMessageTab.QFriendTab;
                break;
            default:
                vo.CurrentTab = QMessageTab.None;
                break;
        }

        switch(currenttypetab)
        {
            case QFamilyMediator.FOURD_CLICK:
                vo.CurrentTypeTab = MessageTypeTab.FourDTab;
                break;
            case QFamilyMediator.TWOD_CLICK:
                vo.CurrentTypeTab = MessageTypeTab.TwoDTab;
                break;
            case QFamilyMediator.QFAMILY_CLICK:
            break;
            default:
                vo.CurrentTypeTab = MessageTypeTab.None;
                break;
        }
    }
}
