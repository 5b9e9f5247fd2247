/*
 * Holds the house-search request for one community: InitData builds a fresh page-1 request of 32
 * items for the stored community ID, and seta and SetPageNo adjust that request, so InitData must
 * run before either.
 */
using PureMVC.Patterns;


public class CommunityYesHouseTypeProxy:Proxy
{
    public new const string NAME = "CommunityYesHouseTypeProxy";
    public SendCommunityYesHouseTypeVO vo;
    public string comunityID;
    public CommunityYesHouseTypeProxy (string NAME = "", object data = null) : base(NAME, data)
    {
        
    }

    //初始化
    public void InitData()
    {
        vo =new SendCommunityYesHouseTypeVO();
        // Uses the ID stored by setCommunityID, so that call has to come first.
        vo.id= comunityID;
        vo.pageSize = 32;
        vo.pageNo = 1;
    }
    public void seta(int a,int b)
    {
        vo.roomNum = a;
        vo.areaPeriod = b;
    }
    public void SetPageNo()
    {
        vo.pageNo++;
    }
    public void setCommunityID(string id)
    {
        comunityID = id;
    }
}
