/*
 * One page of house types within a community, each giving area, room count, house id and picture
 * URL.
 */
using System.Collections.Generic;

public class BackCommunityYesHouseTypeVO
{
    public int pageNo;
    public int pagesize;
    public int totalCount;
    public int totalPage;
    public List<CommunityYesHouseType> records;
}
public class CommunityYesHouseType
{
    public double area;
    public int roomNum;
    public string houseId;
    public string housePicUrl;
}
