/*
 * Holds the family message page's state: vo records which main tab and type tab are chosen, and
 * familyvo holds the paging of the family message request. InitData must run before the other
 * methods, since it creates both objects.
 */
using UnityEngine;
using PureMVC.Patterns;

public class SeleQFamilyProxy : Proxy
{

    public new const string NAME = "SeleQFamilyProxy";
    public OrginalMessageData vo;

    /// <summary>
    /// 存储家庭消息请求参数
    /// </summary>
    public SendFamilyVO familyvo;

    public SeleQFamilyProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }

    public void InitData()
    {
        vo = new OrginalMessageData();
        vo.CurrentTab = QMessageTab.None;
        vo.CurrentTypeTab = MessageTypeTab.None;
        familyvo = new SendFamilyVO();
        // Each entry starts at page 1 with 12 records per page, and SetPageNo counts up from here.
        familyvo.pageNo = 1;
        familyvo.pageSize = 12;
    }

    public void SetPageNo()
    {
        familyvo.pageNo++;
    }

    public void ReshTabData(string currenttab, string currenttypetab)
    {
        // Null or any name not listed sets the main tab to None.
        switch (currenttab)
        {
            case "SeleQFamilyMediatorqmerchant_click":
                vo.CurrentTab = QMessageTab.QMerchantTab;
                break;
            case "SeleQFamilyMediatorqhome_click":
                vo.CurrentTab = QMessageTab.QHomeTab;
                break;
            case "SeleQFamilyMediatorqfriend_click":
                vo.CurrentTab = QMessageTab.QFriendTab;
                break;
            default:
                vo.CurrentTab = QMessageTab.None;
                break;
        }

        // The qfamily case leaves the type tab as it was; null or any other name sets it to None.
        switch (currenttypetab)
        {
            case "SeleQFamilyMediatorfour_click":
                vo.CurrentTypeTab = MessageTypeTab.FourDTab;
                break;
            case "SeleQFamilyMediatortwod_click":
                vo.CurrentTypeTab = MessageTypeTab.TwoDTab;
                break;
            case "SeleQFamilyMediatorqfamily_click":
                break;
            default:
                vo.CurrentTypeTab = MessageTypeTab.None;
                break;
        }
    }
}
