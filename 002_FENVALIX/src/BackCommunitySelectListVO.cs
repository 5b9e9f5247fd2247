/*
 * A list of communities, each with name, aliases, description, full address, house count and
 * coordinates.
 */
using System.Collections.Generic;

public class BackCommunitySelectListVO
{
    public List<communitylist> villageList;
}
public class communitylist
{
    public string name;
    public string addrFullInfo;
    public int houseCount;
    public string id;
    public string aliases;
    public string description;
    public double longitude;
    public double latitude;
}
