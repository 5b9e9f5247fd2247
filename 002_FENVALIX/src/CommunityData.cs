/*
 * Plain records handed to community list cells. There is an empty base type and two subtypes. One
 * describes a found community: its name, address, aliases, coordinates and a click callback. The
 * other describes the not-found row, which has a callback that takes a name.
 */
using System;

public class CommunityData
{
    public CommunityData() { }
}


/// <summary>
/// 小区列表上数据的参数列表
/// </summary>
public class CommunityListData : CommunityData
{
    public string CommunityName;
    public string CommunityInfo;
    public int CommunityNum;
    public string CommunityID;
    public string addrFullInfo;
    public string aliases;
    public double longitude;
    public double latitude;

    /// <summary>
    /// The callback is typed to take the record itself, so a handler can be given every field of
    /// the clicked community.
    /// </summary>
    public Action<CommunityListData> Community_Event;

    public CommunityListData(string _CommunityName, string _CommunityInfo, int _CommunityNum, string _CommunityID, string _addrFullInfo, string _aliases, double _longitude, double _latitude, Action<CommunityListData> _Community_Event)
    {
        CommunityName = _CommunityName;
        CommunityInfo = _CommunityInfo;
        CommunityNum = _CommunityNum;
        CommunityID = _CommunityID;
        Community_Event = _Community_Event;
        addrFullInfo = _addrFullInfo;
        aliases = _aliases;
        longitude = _longitude;
        latitude = _latitude;
    }

}



public class CommunityFloorData : CommunityData
{
    /// <summary>
    /// NotFindTemplateItem invokes this with name when its button is clicked.
    /// </summary>
    public Action<string> NofindCommunity_Event;
    public string name;
    public CommunityFloorData(Action<string> _NofindCommunity_Event, string _name)
    {
        NofindCommunity_Event = _NofindCommunity_Event;
        name = _name;
    }

}
